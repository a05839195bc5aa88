using UnityEngine;

/// <summary>
/// Turns the fruit group clockwise.
/// </summary>
public class Ani_Rotate_fg2 : MonoBehaviour
{
    public float m_speed = -45f;

    void Update()
    {
        transform.localEulerAngles = new Vector3(0, 0, transform.localEulerAngles.z + m_speed * Time.deltaTime);
    }
}
