using UnityEngine;

/// <summary>
/// Turns the fruit group fast anticlockwise.
/// </summary>
public class Ani_Rotate_fg3 : MonoBehaviour
{
    public float m_speed = 90f;

    void Update()
    {
        transform.localEulerAngles = new Vector3(0, 0, transform.localEulerAngles.z + m_speed * Time.deltaTime);
    }
}
