/*
 * Destroys its own object when it enters a trigger tagged Destroy.
 */
using UnityEngine;

public class removedObject : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Destroy")
        {
            Destroy(this.gameObject);
        }
    }
}
