/*
 * Spreads the instantiation of a list of prefabs over frames, one per frame, under a parent kept
 * inactive until all are added. The static entry point needs an instance whose Awake has set
 * Instance.
 */
using UnityEngine;
using System.Collections;

public class InstantateAsyncManager : MonoBehaviour
{

    public static InstantateAsyncManager Instance;

    void Awake()
    {
        Instance = this;
    }

    public static void InstanceAsync(GameObject[] objects, Transform self)
    {
        // The coroutine runs on the manager, not on self, so deactivating self does not stop it.
        // Three objects take three yields, and self is reactivated on the fourth frame; an empty
        // array reactivates it at once.
        Instance.StartCoroutine(Instance.InstanceObjects(objects, self));
    }

    public IEnumerator InstanceObjects(GameObject[] objects, Transform self)
    {
        self.gameObject.SetActive(false);
        foreach (GameObject obj in objects)
        {
            var item = Instantiate(obj);
            item.transform.parent = self;

            yield return null;

        }
        self.gameObject.SetActive(true);
    }
}
