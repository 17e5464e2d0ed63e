/*
 * Updates a zombie's velocity in place through ref parameters. ApplyMoving steers its horizontal
 * part toward motor.moveDirection by at most 1 per call, and ApplyGravity pulls it down by 20 per
 * second, limiting falls to 10.
 */
using UnityEngine;

class ZombieMotorMoving
{

    #region Constants

    const float moveSpeed = 1f; //1
    const float maxGroundAcceleration = 1f; //1
    const float maxAirAcceleration = 1f; //1
    public const float gravity = 20.0f;
    const float maxFallSpeed = 10.0f;

    #endregion

    #region Public methods

    public void ApplyMoving(ZombieMotor motor, ref Vector3 velocity)
    {

        // Apply input to velocity
        Vector3 desiredVelocity = motor.moveDirection * moveSpeed;
        Vector3 desiredVelocityIncrease = desiredVelocity - new Vector3(velocity.x, 0.0f, velocity.z);

        float maxAcceleration = GetMaxAcceleration(motor.IsGrounded());

        // Apply the acceleration to velocity
        desiredVelocityIncrease.y = 0;
        velocity += Vector3.ClampMagnitude(desiredVelocityIncrease, maxAcceleration);
        // Caps the whole vector, vertical part included, so any vertical speed above 5 is also
        // cut.
        velocity = Vector3.ClampMagnitude(velocity, 5f);
    }

    public void ApplyGravity(ZombieMotor motor, ref Vector3 velocity)
    {
        velocity.y -= gravity * Time.deltaTime;
        velocity.y = Mathf.Max(velocity.y, -maxFallSpeed);
        if (motor.IsGrounded())
        {
            // Grounded motors lose any upward speed but keep downward speed.
            velocity.y = Mathf.Min(velocity.y, 0);
        }
    }

    #endregion

    #region Helpers
    private static float GetMaxAcceleration(bool grounded)
    {
        return grounded ? maxGroundAcceleration : maxAirAcceleration;
    }

    #endregion
}
