/*
 * Flies an aircraft along the children of a Trajectory object, turning toward NextTarget at a rate
 * limited by its speed and easing its speed toward a target. Start places it and picks the first
 * target unless SetPosition has already placed it. Triggers and other code redirect it through
 * SetNextTarget and SetTargetSpeed. In follow mode, FixedUpdate sets the target speed from the
 * player's speed and relative position. Nothing moves during replay or while the rigidbody is
 * kinematic.
 */
using UnityEngine;

public class TrajectoryControllerAircraft : TrajectoryControllerSimple 
{
	public float SpeedMin=150;
	public float SpeedMax=400;
	public float TargetDistance=200;
	public float SimplifyDeltaSpeed=10f;
	public bool SimplifyFollow;
	public float RotationSpeed=1f;

	protected bool initialized;
	protected float lastOrientationY;
	protected float currentTargetSpeed;

	public override void Start()
	{
		currentSpeed=TargetSpeed;
		int StartIndex;
		int NextIndex;
		
		int maxIndex=Trajectory.transform.childCount;
		if (RandomStart)
		{
			// Random.Range with ints excludes the upper bound, so a random start lies between 0
			// and maxIndex-2 and never on the last point.
			StartIndex=Random.Range(0,maxIndex-1);
		}
		else
		{
			StartIndex=StartFromPoint;
		}
		
		// Wraps to point 0 after the last child, so the trajectory loops.
		NextIndex= StartIndex+1;
		if(NextIndex == maxIndex)
		{
			NextIndex = 0;
		}

		NextTarget = Trajectory.transform.GetChild(NextIndex);
		
		// Skipped when SetPosition ran first, so an aircraft parked by SetPosition keeps its given
		// placement.
		if (!initialized)
		{
			Vector3 posStart=Trajectory.transform.GetChild(StartIndex).position;
			Vector3 posNext=Trajectory.transform.GetChild(NextIndex).position;
			if (RandomStart)
			{
				// A random start puts the aircraft halfway between two points, already facing the
				// next one.
				transform.position=(posStart+posNext)/2;
			}
			else
			{
				transform.position=posStart;
			}
			transform.LookAt(posNext);
			lastOrientationY=transform.eulerAngles.y;

			initialized=true;
		}
		// A zero TargetSpeed leaves it kinematic, and FixedUpdate then does nothing until
		// SetTargetSpeed releases it.
		if (TargetSpeed>0)
		{
			rigidbody.isKinematic=false;
			rigidbody.velocity = transform.forward * currentSpeed;
		}
		else
		{
			rigidbody.isKinematic=true;
		}
		
	}
	
	public void SetPosition(Transform parent, Vector3 position, Vector3 euler)
	{
		initialized=true;
		transform.parent=parent;
		transform.localPosition=position;
		transform.localEulerAngles=euler;
	}
	
	/// <summary>
	/// Only the upper bound wraps, to 0; negative indices go straight to GetChild.
	/// </summary>
	public void SetNextTarget(int index)
	{
		if (index>= Trajectory.transform.childCount)
			index=0;
		NextTarget = Trajectory.transform.GetChild(index);
	}
	
	public void SetNextTarget(Transform nextTarget)
	{
		NextTarget = nextTarget;
	}

	public void SetTargetSpeed(float speed)
	{
		// Leaving a zero target speed detaches the aircraft from its parent and hands it to
		// physics, for example when launching a parked aircraft.
		if (TargetSpeed==0)
		{
			transform.parent=null;
			rigidbody.isKinematic=false;
		}
		
		TargetSpeed = speed;
	}
	
	public void SetLaunch(float speed)
	{
		Level.ActiveLevel.ActiveCarrier.GetComponent<Carrier>().Launch2();
		SetTargetSpeed(speed);
	}

	protected override void FixedUpdate()
	{
		if (!Master.Replay)
		{
			if (rigidbody.isKinematic ==false)
			{
				if (Master.GameState==eGameState.PLAYING && NextTarget!=null)
				{
					
					if (SimplifyFollow && Level.ActiveLevel.ActiveAircraft.Velocita>100)
					{
						float DistanceToPlayer = Vector3.Distance(Level.ActiveLevel.ActiveAircraft.transform.position, transform.position);
						// Negative when the player is farther from NextTarget than this aircraft
						// is plus TargetDistance, i.e. this aircraft leads by more than
						// TargetDistance: 200 + 1000 - 1500 = -300.
						float leadShortfall = TargetDistance + Vector3.Distance(transform.position,NextTarget.position) - Vector3.Distance(Level.ActiveLevel.ActiveAircraft.transform.position, NextTarget.position);
						
						if (DistanceToPlayer>2000 && leadShortfall < 0 )
						{
							// Far ahead: slow to the player's speed minus 100, floored at SpeedMin
							// but with no SpeedMax cap.
							currentTargetSpeed = Mathf.Max( Level.ActiveLevel.ActiveAircraft.Velocita-100 ,SpeedMin);
						}
						else if (DistanceToPlayer<2000 && DistanceToPlayer > TargetDistance && leadShortfall <0 )
						{
							// Ahead, within 2000 but beyond TargetDistance: hold just below the
							// player's speed, clamped to SpeedMin..SpeedMax.
							currentTargetSpeed = Mathf.Clamp( Level.ActiveLevel.ActiveAircraft.Velocita- SimplifyDeltaSpeed ,SpeedMin,SpeedMax);
						}
						else			//il player si è allontanato troppo, devo stargli dietro!
						{
							// With player speed 300 and SimplifyDeltaSpeed 10 this targets 330,
							// clamped to SpeedMin..SpeedMax.
							currentTargetSpeed = Mathf.Clamp( Level.ActiveLevel.ActiveAircraft.Velocita + SimplifyDeltaSpeed*3 ,SpeedMin,SpeedMax);
						}
					}
					else
					{
						currentTargetSpeed = TargetSpeed;
					}


					// Yaw rate in degrees per second since the previous step; DeltaAngle keeps the
					// change from jumping at the 0/360 wrap.
					float deltaYEuler = Mathf.DeltaAngle(transform.eulerAngles.y, lastOrientationY) / Time.deltaTime;
					lastOrientationY = transform.eulerAngles.y;					
					Vector3 targetDir = NextTarget.position - transform.position;
					// The turn limit grows with speed: at speed 280, a 0.02 s step and
					// RotationSpeed 1 it allows 0.02 × 280 / 1400 = 0.004 radians; at speed 0 it
					// becomes 0 and no turn happens.
					float maxRadiansDelta = (Time.deltaTime/(1400/currentSpeed)) * RotationSpeed;
					Vector3 newDir = Vector3.RotateTowards(transform.forward, targetDir, maxRadiansDelta, 0.0F);

					transform.rotation = Quaternion.LookRotation(newDir);					
					// Clears roll on the root so the body stays level while turning.
					transform.eulerAngles = new Vector3(transform.eulerAngles.x,transform.eulerAngles.y,0);					
					// Banks the first child against the yaw rate (three times it), eased over
					// time, keeping its fixed 180° yaw.
					transform.GetChild(0).localEulerAngles = new Vector3(0,180,Mathf.LerpAngle(transform.GetChild(0).localEulerAngles.z,-deltaYEuler*3,Time.deltaTime));
					
					// Speed eases toward the chosen target at a rate set by SpeedFactor rather
					// than jumping to it.
					currentSpeed = Mathf.Lerp(currentSpeed, currentTargetSpeed,Time.deltaTime*SpeedFactor);
					rigidbody.velocity = transform.forward * currentSpeed;
				}
				else
					rigidbody.velocity = Vector3.zero;
			}
		}

	}



}
