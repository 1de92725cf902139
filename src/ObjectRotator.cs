/*
 * Spins the object about its local z axis: 45 degrees per second when _Chakkar is 1, 90 when 2,
 * otherwise not at all.
 */
using UnityEngine;

public class ObjectRotator : MonoBehaviour
{
        public int _Chakkar;

        // Update is called once per frame
        void Update()
    {
        if (_Chakkar == 1)
        { 
        transform.Rotate(0, 0, 45 * Time.deltaTime);

        }

        else if (_Chakkar == 2)
        {
             transform.Rotate(0, 0, 90 * Time.deltaTime);
        }
    }
}
