/*
 * Spins a rigidbody wheel from the arrow keys and passes its spin rate to a material's
 * _MotionAmount shader value.
 */
using UnityEngine;

public class ExampleWheelController : MonoBehaviour
{
    public float acceleration;
    public Renderer motionVectorRenderer;

    static class Uniforms
    {
        internal static readonly int _MotionAmount = Shader.PropertyToID("_MotionAmount");
    }

    Rigidbody m_Rigidbody;

    void Start()
    {
        m_Rigidbody = GetComponent<Rigidbody>();
        m_Rigidbody.maxAngularVelocity = 100f; // Need to ramp this up to get decent velocities
    }

    void Update()
    {
        if (Input.GetKey(KeyCode.UpArrow))
        {
            // VelocityChange ignores mass, so each frame the key is held adds acceleration
            // directly to the angular velocity about local x. Up spins negative and down spins
            // positive.
            m_Rigidbody.AddRelativeTorque(new Vector3(-1f * acceleration, 0f, 0f), ForceMode.VelocityChange);

        }
        else if (Input.GetKey(KeyCode.DownArrow))
        {
            m_Rigidbody.AddRelativeTorque(new Vector3( 1f * acceleration, 0f, 0f), ForceMode.VelocityChange);
        }

        // The value is negated and scaled, then clamped below. For example, an x angular velocity
        // of -40 gives 0.4, which is cut to 0.25.
        var value = -m_Rigidbody.angularVelocity.x / 100f;
        // The renderer is optional. Without one, the wheel still spins.
        if (motionVectorRenderer)
        {
            motionVectorRenderer.material.SetFloat(Uniforms._MotionAmount, Mathf.Clamp(value, -0.25f, 0.25f));
        }
    }
}
