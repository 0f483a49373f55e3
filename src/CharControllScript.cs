/*
 * Reads the horizontal axis and the jump button every frame from the cross-platform input manager.
 * The horizontal speed is applied in the physics step. A jump adds an upward force.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class CharControllScript : MonoBehaviour
{
    private float dirX;
    private Rigidbody2D rb;
    public float HareketHizi = 5f;
     public float ZıplamaKuvveti = 730f ;
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();        
    }
    void Update()
    {
       dirX = CrossPlatformInputManager.GetAxis("Horizontal");
       if (CrossPlatformInputManager.GetButtonDown("Jump"))
        {
            Zipla();
        }
    }
    void FixedUpdate()
    {
        rb.velocity = new Vector2(dirX * HareketHizi, rb.velocity.y);
    }
    public void Zipla()
    {
        // Jumps only when the vertical velocity is exactly zero, so no force is added while the
        // body is rising or falling.
        if (rb.velocity.y == 0 )
        {
            rb.AddForce(new Vector2( 0f , ZıplamaKuvveti) ,ForceMode2D.Force);
        }
    }
}
