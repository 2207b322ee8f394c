/*
 * Empty component that adds no behavior of its own.
 */
using UnityEngine;

public class DoodlePlatformUnit : MonoBehaviour
{

}
