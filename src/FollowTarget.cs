using UnityEngine;

/// <summary>
/// Keeps the camera at a fixed offset from the target, so the camera translates with the target but
/// never rotates.
/// </summary>
public class FollowTarget : MonoBehaviour
{
    public Transform target; // Цель, за которой камера будет следовать

    private Vector3 initialOffset; // Начальное смещение камеры относительно цели

    // Метод Start вызывается, когда игра начинается
    void Start()
    {
        // Если цель назначена, запомнить начальное смещение камеры
        if (target != null)
        {
            // The offset is taken once, here. Moving the camera afterwards does not change it, and
            // a target assigned after Start keeps a zero offset, which puts the camera on the
            // target.
            initialOffset = transform.position - target.position;
        }
    }

    // Метод LateUpdate вызывается после Update, что полезно для следования за камерой
    void LateUpdate()
    {
        // LateUpdate runs after every Update of the frame, so this reads the target's final
        // position for the frame.
        if (target != null)
        {
            // Поддерживать начальное смещение между камерой и целью
            transform.position = target.position + initialOffset;
        }
    }
}
