/*
 * Counts taps on the egg and plays a tap sound on each of the first four. On the third tap it
 * casts a ray from the cursor, and if the hit collider's SphereCollider is tagged Egg,
 * BirthSceneManager opens the egg and the crash sound plays.
 */
using UnityEngine;

public class EggBehavior : MonoBehaviour
{
    // Переменная для нахождения места нахождения курсора после нажатия
    RaycastHit hit;
    // Переменная для создания луча
    Ray MyRay;
    // Счетчик количества нажатий на яйцо
    int counterTaps;

    // При нажатии на яйцо:
    private void OnMouseDown()
    {
        // При каждом нажатии происходит воспроизведение звука нажатия яйца
        if (counterTaps < 4)
        {
            // The count stops at 4, so later taps are silent, and the open check, which needs
            // exactly 3, runs only once.
            counterTaps++;
            SoundsManager.Instance.PlaySoundTapEgg();
        }
        // После 3 нажатий курсором на яйцо:
        if (counterTaps == 3)
        {
            // Пускаем луч
            MyRay = Camera.main.ScreenPointToRay(Input.mousePosition);
            Debug.DrawRay(MyRay.origin, MyRay.direction * 10, Color.yellow);
            // Ударяемся этим лучом в объект с коллайдером и проверяем тэг этого объекта. Если тэг равен "Egg" - ЗАПУСК АНИМАЦИИ РАСКРЫВАНИЯ ЯЙЦА
            if (Physics.Raycast(MyRay, out hit, 100))
            {
                SphereCollider c = hit.collider.GetComponent(typeof(SphereCollider)) as SphereCollider;
                if (c.tag == "Egg")
                {
                    BirthSceneManager.Instance.EggOpen();
                    SoundsManager.Instance.PlaySoundCrashEgg();
                }
                  
            }
        }
    }
}
