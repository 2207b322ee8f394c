/*
 * Swaps the sprite on the kitchen, toilet and bedroom buttons; each public method replaces one
 * button's image with the sprite passed in.
 */
using UnityEngine;
using UnityEngine.UI;

/*ЭТО НУЖНО ДЛЯ ПРИДАНИЯ ОТЛИЧИЯ ОДНИХ КНОПОК ОТ ДРУГИХ - НАПРИМЕР - КВАРТИРНЫЕ КНОПКИ
ТАКИМ ОБРАЗОМ ПОЛЬЗОВАТЕЛЬ ОТ ОДНЙО СОТОЯНИЯ + А КОМНАТЕ ПРИХОДИТ К ДРУГОМУ - ИЗМЕНЯЯСЬ КВАРТИРА*/

public class ButtonsSpriteManager : MonoBehaviour
{
    [SerializeField] Button buttonKitchen;
    [SerializeField] Button buttonToilet;
    [SerializeField] Button buttonBedroom;

    // Переписываем изображение кнопок Кухни, Ванной и Спальни.
    public void SetSpriteKitchen(Sprite sprite)
    {
        buttonKitchen.image.sprite = sprite;
    }
    public void SetSpriteToilet(Sprite sprite)
    {
        buttonToilet.image.sprite = sprite;
    }
    public void SetSpriteBedroom(Sprite sprite)
    {
        buttonBedroom.image.sprite = sprite;
    }
}
