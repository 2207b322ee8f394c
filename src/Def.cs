using UnityEngine;


public enum SkirtType
{
    Default,
    Skirt_1,
    Skirt_2,
    Skirt_3,
    Skirt_4,
    Skirt_5,
    Skirt_6,
    Skirt_7,
    Skirt_8,
    Skirt_9,
    Skirt_10,
    Skirt_11,
    Skirt_12,
    Skirt_13,
    Skirt_14,
    Skirt_15,
    Skirt_16,
    Skirt_17,
    Skirt_18,
    Skirt_19,
    Skirt_20,

    

   
    
}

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

public enum FoodType
{
    Food_1,
    Food_2,
    Food_3,
    Food_4,
    Food_5,
    Food_6,
    Food_7,
    Food_8,
    Food_9,
    Food_10,
    Food_11,
    Food_12,
    Food_13,
    Food_14,
    Food_15,
    Food_16,
    Food_17,
    Food_18,
    Food_19,
    Food_20,
    Food_21,
    Food_22,
    Food_23,
    Food_24,
    Food_25,
    Food_26,
    Food_27,
    Food_28,
    Food_29,
    Food_30,
}

public enum MiniGamesNames
{
    MiniGame_Spikes,
    MiniGame_Kong,
    MiniGame_StickHero,
    MiniGame_DoodleJump
}

public enum BladeType
{
    horizontal,
    vertical,
    diagonal
}
