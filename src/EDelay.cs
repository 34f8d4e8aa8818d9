/*
 * Each time the component is enabled, hides every listed GameObject and reactivates each one after
 * its own delay. A delay of zero or less, such as the default -1, reactivates it at once during
 * OnEnable.
 */
using UnityEngine;

using System.Collections;

using System.Collections.Generic;



public class EDelay : MonoBehaviour {



    [System.Serializable]

    public class GameObjectParam

    {

        public GameObject go;

        public float delayTime = -1;

    }



    public GameObjectParam[] GameObjectParams;



    void OnEnable()

    {

        if (GameObjectParams != null)

        {

            foreach (GameObjectParam param in GameObjectParams)

            {

                if (param != null && param.go)

                {

                    param.go.SetActive(false);

                    StartCoroutine(IDelay(param));

                }

            }

        }

    }



    IEnumerator IDelay(GameObjectParam param)

    {

        if (param.delayTime > 0) yield return new WaitForSeconds(param.delayTime);

        // The target is checked again because it may have been destroyed during the wait.
        if (param.go)

        {

            param.go.SetActive(true);

        }

    }
	
}
