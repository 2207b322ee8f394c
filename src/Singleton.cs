/*
 * Generic singleton base for MonoBehaviours. GetInstance lazily finds the scene object of type
 * T_TYPE, and Awake destroys later duplicates while keeping the first one alive across scene
 * loads.
 */
using UnityEngine;

public abstract class Singleton<T_TYPE>: MonoBehaviour where T_TYPE:Singleton<T_TYPE>
{
    private static T_TYPE _instance;
    public static T_TYPE GetInstance()
    {
        if(_instance == null)
        {
            _instance = FindObjectOfType(typeof(T_TYPE)) as T_TYPE;
        }
        return _instance;
    }

    private void Awake()
    {
        var _current = GetInstance();
        if(_current == null)
        {
            _current = this as T_TYPE;
        }

        if(_current != this as T_TYPE)
        {
            Destroy(gameObject);
            return;
        }

        _instance = _current;
        DontDestroyOnLoad(gameObject);
    }
    
}
