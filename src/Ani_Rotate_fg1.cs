using UnityEngine;

/// <summary>
/// Turns the fruit group slowly anticlockwise.
/// </summary>
public class Ani_Rotate_fg1 : MonoBehaviour
{
    public float m_speed = 30f;

    void Update()
    {
        transform.localEulerAngles = new Vector3(0, 0, transform.localEulerAngles.z + m_speed * Time.deltaTime);
    }
}
