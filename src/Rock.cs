/*
 * Decrements the player's hp on every physics step in which a Player-tagged collider stays inside
 * this trigger. Each step also spawns a hp-loss particle at the player's position.
 */
using UnityEngine;
public class Rock : MonoBehaviour
{
    public player player;
    public GameObject PlayerObj;
    void Start()
    {
        player = PlayerObj.GetComponent<player>();
    }
    private void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            player.hp--;
            Instantiate(player.hpDownParticle, PlayerObj.transform.position, PlayerObj.transform.rotation);
        }
    }
}
