/*
 * Lets one component per type register itself as Instance in Awake, and any later copy destroys
 * its whole GameObject.
 */
using UnityEngine;

public abstract class SingletonMonoBehaviour<T> : MonoBehaviour where T : MonoBehaviour
{
    // インスタンス
    private static T instance;
    // インスタンスにアクセスするためのプロパティ
    public static T Instance
    {
        get
        {
            return instance;
        }
    }

    // Use this for awake
    protected virtual void Awake()	
    {
        // A subclass that overrides Awake must call base.Awake to register.
        if (instance == null) {

            instance = this as T;	
        }	
        else {
            Destroy(gameObject);
            return;
        }		
    }
}
