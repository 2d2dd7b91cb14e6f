using UnityEngine;

/// <summary>
/// Pooled bullet. Each enable sends it from the ship in the ship's facing direction; it goes back
/// to the pool when it hits an enemy or leaves the screen.
/// </summary>
public class Bullet : MonoBehaviour
{
    public float speed;

    private void OnEnable()
    {
        transform.position = PlayerController.Inst.transform.position;
        transform.up = PlayerController.Inst.transform.up;
    }
    private void Update()
    {
        transform.position += transform.up * speed * Time.deltaTime;
    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.CompareTag("Enemy")) gameObject.SetActive(false);
    }
    private void OnBecameInvisible()
    {
        gameObject.SetActive(false);
    }
}
