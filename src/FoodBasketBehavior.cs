/*
 * Places an object in the shop basket at a height chosen from how many children the ShopFood
 * basket holds, with a random horizontal offset, then glides it there on each physics step.
 */
using UnityEngine;

public class FoodBasketBehavior : MonoBehaviour
{
    [SerializeField]
    private GameObject basket;
    private int randomPositionBasket;
    private int positionYBasket;

    private void Start()
    {
        // The checks are not exclusive: each later match overrides the earlier ones, so the last
        // threshold passed wins. With 25 children, the >=10 case sets 100, the >20 case sets 110
        // and the >30 case fails, leaving y at 110.
        if (ShopFood.Instance.basket.transform.childCount < 10)
        {
            positionYBasket = 55;
            // The int overload of Range excludes its maximum, so x falls between -155 and 15.
            randomPositionBasket = UnityEngine.Random.Range(-155, 16);
        }
        if (ShopFood.Instance.basket.transform.childCount >= 10)
        {
            positionYBasket = 100;
            randomPositionBasket = UnityEngine.Random.Range(-155, 16);
        }
        if (ShopFood.Instance.basket.transform.childCount > 20)
        {
            positionYBasket = 110;
            randomPositionBasket = UnityEngine.Random.Range(-155, 16);
        }
        if (ShopFood.Instance.basket.transform.childCount > 30)
        {
            positionYBasket = 130;
            randomPositionBasket = UnityEngine.Random.Range(-155, 16);
        }
        if (ShopFood.Instance.basket.transform.childCount > 40)
        {
            positionYBasket = 150;
            randomPositionBasket= UnityEngine.Random.Range(-155, 16);
        }
        if (ShopFood.Instance.basket.transform.childCount > 50)
        {
            positionYBasket = 170;
            randomPositionBasket = UnityEngine.Random.Range(-155, 16);
        }
        if (ShopFood.Instance.basket.transform.childCount > 60)
        {
            positionYBasket = 190;
            randomPositionBasket = UnityEngine.Random.Range(-155, 16);
        }
        if (ShopFood.Instance.basket.transform.childCount > 70)
        {
            positionYBasket = 210;
            randomPositionBasket = UnityEngine.Random.Range(-155, 16);
        }
        if (ShopFood.Instance.basket.transform.childCount > 80)
        {
            positionYBasket = 230;
            randomPositionBasket = UnityEngine.Random.Range(-155, 16);
        }
    }

    private void FixedUpdate()
    {
        // Moves at most 40 local units per fixed step toward the chosen point, then stays there.
        transform.localPosition = Vector3.MoveTowards(transform.localPosition, new Vector3(randomPositionBasket, positionYBasket, 0), 40);
    }
}
