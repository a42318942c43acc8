/*
 * On each scene load, and whenever M is pressed, looks up an object tagged BoundsConfiner without
 * keeping the result. While obj is set, it moves its own position onto obj every frame.
 */
using UnityEngine;

public class Testing : MonoBehaviour
{
    public GameObject obj;

    private void OnEnable()
    {
        EventHandler.AfterSceneLoadEvent += FindBoundsConfiner;
    }

    private void OnDisable()
    {
        EventHandler.AfterSceneLoadEvent -= FindBoundsConfiner;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.M))
        {
            Debug.Log("testing");
            FindBoundsConfiner();
        }

        if (obj != null)
        {
            gameObject.transform.position = new Vector3(obj.transform.position.x,
                                                        obj.transform.position.y,
                                                        obj.transform.position.z);
        }
    }

    private void FindBoundsConfiner()
    {
        GameObject.FindWithTag("BoundsConfiner");
    }

    /// <summary>
    /// Clearing obj ends the per-frame following.
    /// </summary>
    private void RemovePlayerSceneCont()
    {
        obj = null;
    }
}
