using UnityEngine;

/// <summary>
/// Swings the fruit group back and forth, turning round every two seconds.
/// </summary>
public class Ani_Rotate_fg5 : MonoBehaviour
{
    public float m_speed = 60f;
    private float m_time;

    void Update()
    {
        m_time += Time.deltaTime;
        if (m_time >= 2f)
        {
            m_time -= 2f;
            m_speed = -m_speed;
        }
        transform.localEulerAngles = new Vector3(0, 0, transform.localEulerAngles.z + m_speed * Time.deltaTime);
    }
}
