/*
 * Shared enumerations for the selectable variants of each customizable item, plus identifiers for
 * mini-games, scenes and bedroom states. Every item enum begins with Default, which takes the
 * value 0, so a field of any of these types that has not been set reads as Default. Members take
 * implicit sequential values, so inserting or reordering members changes the number behind every
 * later member.
 */
using UnityEngine;


/// <summary>
/// Variants are named Outwear rather than Skirt: Default is 0, and Outwear_1 through Outwear_20 are
/// 1 through 20.
/// </summary>
public enum SkirtType
{
    Default,
    Outwear_1,
    Outwear_2,
    Outwear_3,
    Outwear_4,
    Outwear_5,
    Outwear_6,
    Outwear_7,
    Outwear_8,
    Outwear_9,
    Outwear_10,
    Outwear_11,
    Outwear_12,
    Outwear_13,
    Outwear_14,
    Outwear_15,
    Outwear_16,
    Outwear_17,
    Outwear_18,
    Outwear_19,
    Outwear_20,

    

   
    
}

/// <summary>
/// Five members, Default through Green, with the values 0 through 4.
/// </summary>
public enum ColorType
{
    Default,
    Yellow,
    Blue,
    Pink,
    Green,
   
}

public enum HatType
{
    Default,
    Hat_1,
    Hat_2,
    Hat_3,
    Hat_4,
    Hat_5,
    Hat_6,
    Hat_7,
    Hat_8,
    Hat_9,
    Hat_10,
    Hat_11,
    Hat_12,
    Hat_13,
    Hat_14,
    Hat_15,
    Hat_16,
    Hat_17,
    Hat_18,
    Hat_19,
    Hat_20
}

public enum GlassType
{
    Default,
    Glass_1,
    Glass_2,
    Glass_3,
    Glass_4,
    Glass_5,
    Glass_6,
    Glass_7,
    Glass_8,
    Glass_9,
    Glass_10,
    Glass_11,
    Glass_12,
    Glass_13,
    Glass_14,
    Glass_15,
    Glass_16,
    Glass_17,
    Glass_18,
    Glass_19,
    Glass_20
}

public enum FloorType
{
    Default,
    Floor_1,
    Floor_2,
    Floor_3,
    Floor_4,
    Floor_5,
    Floor_6,
    Floor_7,
    Floor_8,
    Floor_9,
    Floor_10
}

public enum WallType
{
    Default,
    Wall_1,
    Wall_2,
    Wall_3,
    Wall_4,
    Wall_5,
    Wall_6,
    Wall_7,
    Wall_8,
    Wall_9,
    Wall_10
}
public enum MachineType
{
    Default,
    Machine_1,
    Machine_2,
    Machine_3,
    Machine_4,
    Machine_5,
    Machine_6,
    Machine_7,
    Machine_8,
    Machine_9,
    Machine_10
}
public enum FridgeType
{
    Default,
    Fridge_1,
    Fridge_2,
    Fridge_3,
    Fridge_4,
    Fridge_5,
    Fridge_6,
    Fridge_7,
    Fridge_8,
    Fridge_9,
    Fridge_10
}

public enum LampType
{
    Default,
    Lamp_1,
    Lamp_2,
    Lamp_3,
    Lamp_4,
    Lamp_5,
    Lamp_6,
    Lamp_7,
    Lamp_8,
    Lamp_9,
    Lamp_10
}

public enum FrontType
{
    Default,
    Front_1,
    Front_2,
    Front_3,
    Front_4,
    Front_5,
    Front_6,
    Front_7,
    Front_8,
    Front_9,
    Front_10
}
public enum BedType
{
    Default,
    Blanket_1,
    Blanket_2,
    Blanket_3,
    Blanket_4,
    Blanket_5,
    Blanket_6,
    Blanket_7,
    Blanket_8,
    Blanket_9,
    Blanket_10
}

/// <summary>
/// Has the same member names as FloorType and TFloorType but is a separate type, so a value does
/// not convert between them without a cast.
/// </summary>
public enum BFloorType
{
    Default,
    Floor_1,
    Floor_2,
    Floor_3,
    Floor_4,
    Floor_5,
    Floor_6,
    Floor_7,
    Floor_8,
    Floor_9,
    Floor_10
}

public enum BWallType
{
    Default,
    Wall_1,
    Wall_2,
    Wall_3,
    Wall_4,
    Wall_5,
    Wall_6,
    Wall_7,
    Wall_8,
    Wall_9,
    Wall_10
}

/// <summary>
/// There is no Default member here, so MiniGame_Spikes has the value 0 and an unset field of this
/// type reads as MiniGame_Spikes. GameUI passes MiniGame_StickHero when it registers a score.
/// </summary>
public enum MiniGamesNames
{
    MiniGame_Spikes,
    MiniGame_Kong,
    MiniGame_StickHero,
    MiniGame_DoodleJump
}

/// <summary>
/// Lowercase members with no Default; horizontal has the value 0.
/// </summary>
public enum BladeType
{
    horizontal,
    vertical,
    diagonal
}

public enum WindowType
{
    Default,
    Window_1,
    Window_2,
    Window_3,
    Window_4,
    Window_5,
    Window_6,
    Window_7,
    Window_8,
    Window_9,
    Window_10
}

public enum TFloorType
{
    Default,
    Floor_1,
    Floor_2,
    Floor_3,
    Floor_4,
    Floor_5,
    Floor_6,
    Floor_7,
    Floor_8,
    Floor_9,
    Floor_10
}

public enum ToiletType
{
    Default,
    Toilet_1,
    Toilet_2,
    Toilet_3,
    Toilet_4,
    Toilet_5,
    Toilet_6,
    Toilet_7,
    Toilet_8,
    Toilet_9,
    Toilet_10
}

public enum TWallType
{
    Default,
    Wall_1,
    Wall_2,
    Wall_3,
    Wall_4,
    Wall_5,
    Wall_6,
    Wall_7,
    Wall_8,
    Wall_9,
    Wall_10
}

public enum PillowType
{
    Default,
    Pillow_1,
    Pillow_2,
    Pillow_3,
    Pillow_4,
    Pillow_5,
    Pillow_6,
    Pillow_7,
    Pillow_8,
    Pillow_9,
    Pillow_10
}

/// <summary>
/// WardrobeManager compares the ToString() text of a member with the active scene name, so member
/// names have to match scene names exactly.
/// </summary>
public enum SceneNames
{
    MainScene,
    LevelUpScene,
    WardrobeScene,
    WardrobeRoomsScene_Kitchen,
    WardrobeRoomsScene_Toilet,
    WardrobeRoomsScene_Bedroom,
    BirthScene
}

/// <summary>
/// Two members: DayBedroom is 0 and NightBedroom is 1.
/// </summary>
public enum BedroomGO
{
    DayBedroom,
    NightBedroom
}
