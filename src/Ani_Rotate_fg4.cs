using UnityEngine;

/// <summary>
/// Turns the fruit group fast clockwise.
/// </summary>
public class Ani_Rotate_fg4 : MonoBehaviour
{
    public float m_speed = -120f;

    void Update()
    {
        transform.localEulerAngles = new Vector3(0, 0, transform.localEulerAngles.z + m_speed * Time.deltaTime);
    }
}
