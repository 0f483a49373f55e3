/*
 * Keeps the rock's hinge joint enabled at start and disables it when a Player-tagged collider
 * enters this trigger, releasing the joint's hold.
 */
using UnityEngine;
public class RockTrigger : MonoBehaviour
{
    public GameObject Rock;
    public HingeJoint2D RockJoint;
    void Start()
    {
        RockJoint = Rock.GetComponent<HingeJoint2D>();
        RockJoint.enabled = true;
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            RockJoint.enabled = false;
        }
    }
}
