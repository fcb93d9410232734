// Stand-in for Unity's Rigidbody (UnityEngine): forces, torque, gravity, drag and velocity
// integrated each fixed step (unit inertia). Contacts come from the host, not from a solver.
namespace UnityEngine
{
    public sealed class Rigidbody : Component
    {
        Vector3 force, torque;

        public float mass = 1f;
        public float drag;
        public float angularDrag = 0.05f;
        public bool useGravity = true;
        public bool isKinematic;
        public float maxAngularVelocity = 7f;
        public Vector3 velocity;
        public Vector3 angularVelocity;

        public Vector3 position
        {
            get { return transform.position; }
            set { transform.position = value; }
        }

        public Quaternion rotation
        {
            get { return transform.rotation; }
            set { transform.rotation = value; }
        }

        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
        {
            // Modes other than Force and VelocityChange change nothing here; Unity applies Impulse
            // as a velocity change divided by mass, and Acceleration as a force that ignores mass.
            switch (mode)
            {
                case ForceMode.Force: this.force += force; break;
                case ForceMode.VelocityChange: velocity += force; break;
            }
        }

        public void AddTorque(Vector3 torque, ForceMode mode = ForceMode.Force)
        {
            // As in AddForce, only Force and VelocityChange act on torque here.
            switch (mode)
            {
                case ForceMode.Force: this.torque += torque; break;
                case ForceMode.VelocityChange: angularVelocity += torque; break;
            }
        }

        public void AddTorque(float x, float y, float z, ForceMode mode = ForceMode.Force)
        {
            AddTorque(new Vector3(x, y, z), mode);
        }

        public void AddRelativeTorque(Vector3 torque, ForceMode mode = ForceMode.Force)
        {
            AddTorque(transform.rotation * torque, mode);
        }

        internal void Step(float dt)
        {
            if (isKinematic)
            {
                force = torque = Vector3.zero;
                return;
            }
            velocity += (force / mass + (useGravity ? Physics.gravity : Vector3.zero)) * dt;
            velocity *= Mathf.Clamp01(1f - drag * dt);
            angularVelocity += torque / mass * dt;
            angularVelocity *= Mathf.Clamp01(1f - angularDrag * dt);
            if (angularVelocity.magnitude > maxAngularVelocity) angularVelocity = angularVelocity.normalized * maxAngularVelocity;
            force = torque = Vector3.zero;
            transform.position += velocity * dt;
            float angle = angularVelocity.magnitude * dt * Mathf.Rad2Deg;
            if (angle > 0f) transform.rotation = Quaternion.AngleAxis(angle, angularVelocity.normalized) * transform.rotation;
        }
    }
}
