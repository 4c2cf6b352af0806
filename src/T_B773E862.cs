/*
 * Moves the particles of the attached ParticleSystem by hand. Once the system has emitted all
 * maxParticles, Initialize copies them out. Update then moves each particle at a constant speed
 * toward a random target inside a local cylinder or capsule, and writes the particles back every
 * frame. When the main character comes close while facing the swarm, the state moves from kNormal
 * to kFleeing (faster, with new targets). On the next retarget it becomes kFled, with targets
 * around m_fleePoint, until a timer runs out. Remaining lifetime is refreshed every frame so the
 * particles stay alive.
 */
using UnityEngine;

[RequireComponent (typeof(ParticleSystem))]
public class T_B773E862 : MonoBehaviour
{
	private enum State
	{
		kNormal,
		kFleeing,
		kFled,
	}

	public float m_radius = 1.0f;
	public float m_height = 1.0f;
	public float m_speed = 1.2f;	
	public enum RegionType
	{
		kCylinder,
		kCapsule
	}
	
	public RegionType m_regionType = RegionType.kCylinder;

	public Transform m_fleePoint;
	
	bool m_initialized = false;
	ParticleSystem m_particleSystem;
	ParticleSystem.Particle[] m_particles;

	private Vector3[] m_targetPos;
	private float[] m_prevDist;
	
	private float m_fleeTimer = 0;
	private Vector3 m_localFleePoint = Vector3.zero;

	private float m_currentSpeed = 0;
	
	private State m_state = State.kNormal;
	
	private void Initialize()
	{
		if (m_initialized)
		{
			return;
		}

		// Until all particles exist, every call resets the speed, state and lifetime, and
		// recomputes the flee offset.
		m_currentSpeed = m_speed;
		
		m_state = State.kNormal;
		if (m_particleSystem == null)
		{
			m_particleSystem = GetComponent<ParticleSystem>();
		}
		if ( m_particleSystem.particleCount == m_particleSystem.maxParticles)
		{
			m_particles = new ParticleSystem.Particle[m_particleSystem.maxParticles];
			m_particleSystem.GetParticles ( m_particles);
			// The flag is set before ResetTargets because ResetTargets calls Initialize, which
			// must return early here.
			m_initialized = true;

			m_targetPos = new Vector3[ m_particles.Length];
			m_prevDist = new float[ m_particles.Length];

			ResetTargets();
			m_particleSystem.SetParticles(m_particles, m_particles.Length);
		}
		
		m_lifetime = 8f;
		if (m_fleePoint != null)
		{
			m_localFleePoint = m_fleePoint.position - transform.position;
			// The offset from this object to the flee point is rotated into local axes so it can
			// be added to targets generated around the local origin.
			m_localFleePoint = transform.InverseTransformDirection( m_localFleePoint);
		}
	}
	
	private Vector3 GetRandomTarget()
	{
		Vector3 result = Vector3.zero;
		if (m_regionType == RegionType.kCylinder)
		{
			Vector2 randCircle = Random.insideUnitCircle;	// x-z
			randCircle *= m_radius;
			float height = Random.Range ( -m_height, m_height);
			result.x = randCircle.x;
			result.z = randCircle.y;
			// Cylinder targets come from a disc of m_radius, with height within plus or minus
			// m_height/2.
			result.y = height * 0.5f;
		}
		else
		{	// capsule
			// Capsule targets are a point in the unit sphere shifted vertically by up to
			// m_height/2.
			result = Random.insideUnitSphere;

			float height = Random.Range( -m_height, m_height);
			height *= 0.5f;
			result.y += height;
		}

		if ( m_state == State.kFled)
		{
			result += m_localFleePoint;
		}

		return result;
	}
	
	private void ResetTargets()
	{
		Initialize();
		if (m_initialized)
		{
			for (int i = 0; i < m_particles.Length; i++)
			{
				GetRandomTarget();
				// A negative previous distance forces every particle to pick a new target on the
				// next Update, because any distance exceeds -1.
				m_prevDist[i] = -1;
			}
		}
	}
	
	private float m_lifetime = 8f;
	
	void Update()
	{
		float dt = Time.deltaTime;

		bool isFleeing = false;
		if ( m_fleePoint != null && TheGame.Instance != null && TheGame.Instance.m_mainCharacter != null)
		{
			Transform playerTx = TheGame.Instance.m_mainCharacter.transform;

			float radius = Mathf.Max ( m_radius, m_height);
			if ( Vector3.Distance ( playerTx.position, transform.position) < radius * 1.5f)
			{
				// Vector3.Angle returns degrees, so under 70 means the swarm lies roughly in front
				// of the player.
				float dot = Vector3.Angle (transform.position - playerTx.position, playerTx.forward);
				if (dot < 70)
				{
					isFleeing = true;
				}
			}
		}

		if ( isFleeing)
		{
			if (m_state == State.kNormal)
			{
				m_state = State.kFleeing;				
				m_currentSpeed = m_speed * 2.5f;
				ResetTargets();
			}
			// The timer is re-rolled every frame the player stays close, so the countdown back to
			// kNormal starts only after the player leaves.
			m_fleeTimer = Random.Range( 4.5f, 8f);
		}
		else if ( m_state != State.kNormal)
		{
			m_fleeTimer -= dt;
			if ( m_fleeTimer <= 0)
			{
				m_state = State.kNormal;
				ResetTargets();
			}
		}
		
		m_lifetime -= dt;
		// Lifetime counts down from 8 to 4 and then wraps up by 4; for example, 3.99 becomes 7.99.
		if (m_lifetime < 4f)
		{
			m_lifetime += 4f;
		}
		
		Initialize();
		if (m_initialized)
		{
			for (int i = 0; i < m_particles.Length; i++)
			{
				m_particles[i].remainingLifetime = m_lifetime;
				
				Vector3 delta = m_targetPos[i] - m_particles[i].position;
				
				// A new target is picked when the particle has arrived or its distance grew, which
				// means it overshot. The first such event during kFleeing switches to kFled, so
				// the new target already includes the flee offset.
				if (delta.magnitude > m_prevDist[i] || delta.magnitude < 0.001f)
				{
					if (m_state == State.kFleeing)
					{					
						m_state = State.kFled;
						m_currentSpeed = m_speed;
					}

					m_targetPos[ i] = GetRandomTarget();

					delta = m_targetPos[i] - m_particles[i].position;
				}
				
				m_particles[i].position = m_particles[i].position + (delta.normalized * m_currentSpeed) * dt;
				m_prevDist[i] = delta.magnitude;
			}
			
			m_particleSystem.SetParticles(m_particles, m_particles.Length);
		}
	}
}
