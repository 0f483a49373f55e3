/*
 * Sets the player's hp to zero as soon as a Player-tagged collider enters this trigger.
 */
using UnityEngine;

public class mace : MonoBehaviour
{
    public player player;
    public GameObject PlayerObject;
    void Start()
    {
        player = PlayerObject.GetComponent<player>();
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            player.hp = 0;
        }
    }
}
