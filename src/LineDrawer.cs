/*
 * Lets the player aim and fire a cannon by dragging. A press on a receiver surface starts a line,
 * and dragging moves its end, recolours it and turns the cannon toward it. Release fires a
 * projectile if the angle fits an allowed interval and the line is long enough. Events arrive
 * after Start registers this with the scene's MouseHandler. After a shot, drawing turns off and
 * the shot's endpoints go to PreviousLineDrawer.
 */
using UnityEngine;

public class LineDrawer : MonoBehaviour, MouseListener
{
	/// <summary>
	/// Line length in world units at which the colour's green part reaches zero.
	/// </summary>
	private const float LINE_MAX_MAGNITUDE = 16;
	
	/* AudioClips e AudioSources */
	public AudioSource SomTiro;
	/* Variáveis de controle do tiro */
	public int INTERVALO_1_MIN_ANGLE;
	/// <summary>
	/// Angle bounds are inclusive and in degrees as returned by GetLineDegreesWithXAxis (0 to 360,
	/// counterclockwise from +X). With the defaults, only interval 1, from 0 to 90, is active.
	/// </summary>
	public bool INTERVALO_1_ENABLED = true;
	public int INTERVALO_1_MAX_ANGLE = 90;
	public bool INTERVALO_2_ENABLED = false;
	public int INTERVALO_2_MIN_ANGLE;
	public int INTERVALO_2_MAX_ANGLE;
	/// <summary>
	/// Gates new presses only; clearing it does not end a drag already in progress.
	/// </summary>
	public bool isLinedrawingEnabled;
	public Texture TexturaAtivo;
	public Texture TexturaInativo;
	public GameObject PreviousLineDrawer;
	
	
	private int LayerMask_RayCastReceiver;
	private int LayerMask_CannonArea;
	
	/* Projectile = self.explanation */
	private GameObject Projetil;
	private PreviousLineDrawer previousLineDrawerScript;
	private LineRenderer lineRenderer;
	private Vector3 initialPosition;
	private Vector3 endPosition;
	/// <summary>
	/// True from a press that hit a receiver until the next release; drags and releases are ignored
	/// otherwise.
	/// </summary>
	private bool isClicked;
	
	void MouseListener.OnLeftMouseButtonDown (Vector3 mousePosition)
	{
		if(isLinedrawingEnabled)
		{
			LancaPrimeiroRay(mousePosition);
		}
	}
	
	void MouseListener.OnLeftMouseButtonDragged (Vector3 fromPosition, Vector3 toPosition)
	{
		if (isClicked)
		{
			Ray ray;
			RaycastHit hit;
			
			ray = Camera.main.ScreenPointToRay(toPosition);
			if (Physics.Raycast(ray, out hit))
			{
				// A hit on layer 15 leaves the line unchanged, so the end point stays where it
				// last was.
				if( hit.collider.gameObject.layer != 15)
				{
					lineRenderer.SetPosition(1, hit.point);
					endPosition = hit.point;
					
					if( ValidaAngulo() )
					{
						float lineMagnitude = ( endPosition - initialPosition ).magnitude;
						// Green falls with length: 0 gives yellow (1,1,0), 8 gives (1,0.5,0), and
						// 16 gives red.
						Color lineColor = new Color(1, 1-(lineMagnitude/LINE_MAX_MAGNITUDE), 0, 0.75f);
						
						lineRenderer.SetColors(lineColor,lineColor);
						
						// The cannon only turns while the angle is valid, so it keeps the last
						// valid aim when the drag leaves the allowed range.
						this.UpdateAngle( GetLineDegreesWithXAxis() );
					}
					else
					{
						lineRenderer.SetColors(Color.gray,Color.gray);
					}
				}
			}
		}
	}

	void MouseListener.OnLeftMouseButtonUp (Vector3 mousePosition)
	{
		if (isClicked)
		{
			isClicked = false;
			
			// Both checks use the end point from the last drag; the release position itself is not
			// read.
			if( ValidaAngulo() && IsTiroForteSuficiente() )
			{
				Shoot(this.initialPosition, this.endPosition, this.GetLineDegreesWithXAxis());
				previousLineDrawerScript.ActivatePreviousLine(initialPosition, endPosition);
				// Drawing stays off until isLinedrawingEnabled is set true again, so each enable
				// allows one shot.
				SetLineDrawingEnabled(false);
			}
			
			// Collapsing both points to the origin hides the line, whether or not a shot was
			// fired.
			lineRenderer.SetPosition(0, Vector3.zero);
			lineRenderer.SetPosition(1, Vector3.zero);
		}
	}

	void Start ()
	{
		// Applies the inspector value so the texture and sparks match the starting state.
		SetLineDrawingEnabled(isLinedrawingEnabled);
		MouseHandler mouseHandler = GameObject.Find("MouseHandler").GetComponent("MouseHandler") as MouseHandler;
		mouseHandler.AddMouseListener(this);
		lineRenderer = gameObject.GetComponent<LineRenderer>();
		isClicked = false;
		previousLineDrawerScript = PreviousLineDrawer.GetComponent("PreviousLineDrawer") as PreviousLineDrawer;				
		
		// Once mode makes the first child's animation play a single time for each shot.
		transform.GetChild(0).GetComponent<Animation>().wrapMode = WrapMode.Once;
		
		GameObject SceneController = GameObject.Find ("SceneController");
		SceneProperties scenePropertiesScript = SceneController.GetComponent("SceneProperties") as SceneProperties;
		Projetil = scenePropertiesScript.SceneProjectile;
		
		// The press raycast uses this receiver mask, so presses on other layers never start a
		// line.
		LayerMask_RayCastReceiver = 51200;
		LayerMask_CannonArea = 4096;
	}
	
	/// <summary>
	/// Takes the acos of the unit XY direction dotted with +X, which alone spans only 0 to 180, and
	/// mirrors downward lines to 360 minus that. For example, a line straight down gives
	/// acos(0)=90, then 270. A zero-length line normalizes to zero and yields 90.
	/// </summary>
	public float GetLineDegreesWithXAxis()
	{
		Vector2 lineDirection = new Vector2( (endPosition - initialPosition).normalized.x, 
												(endPosition - initialPosition).normalized.y );
		
		Vector3 xAxisDirection = new Vector3(1,0,0);
		
		float dotProduct = Vector2.Dot(lineDirection, xAxisDirection.normalized);
		
		float radiansOfSeparation = Mathf.Acos(dotProduct);
		float degreesOfSeparation = radiansOfSeparation * (180/Mathf.PI);
		
		if(endPosition.y < initialPosition.y)
			degreesOfSeparation = 360 - degreesOfSeparation;
		
		return degreesOfSeparation;
	}
	
	/// <summary>
	/// Only enabled intervals are tested; with neither enabled, every angle is rejected.
	/// </summary>
	public bool ValidaAngulo()
	{
		if(INTERVALO_1_ENABLED && INTERVALO_2_ENABLED)
		{
			if( (GetLineDegreesWithXAxis() >= INTERVALO_1_MIN_ANGLE && GetLineDegreesWithXAxis() <= INTERVALO_1_MAX_ANGLE ) || 
					( GetLineDegreesWithXAxis() >= INTERVALO_2_MIN_ANGLE && GetLineDegreesWithXAxis() <= INTERVALO_2_MAX_ANGLE ) )
					return true;
		}
		else if(INTERVALO_1_ENABLED)
		{
			if( GetLineDegreesWithXAxis() >= INTERVALO_1_MIN_ANGLE && GetLineDegreesWithXAxis() <= INTERVALO_1_MAX_ANGLE )
				return true;
		}
		else if(INTERVALO_2_ENABLED)
		{
			if( GetLineDegreesWithXAxis() >= INTERVALO_2_MIN_ANGLE && GetLineDegreesWithXAxis() <= INTERVALO_2_MAX_ANGLE )
				return true;
		}
		
		return false;
	}
	
	public void LancaPrimeiroRay(Vector3 mousePosition)
	{
		Ray ray = Camera.main.ScreenPointToRay(mousePosition);
		RaycastHit hit;		
		
		// Limited to 100 units and to the receiver layers. A hit tagged Pause is skipped so that
		// pressing the pause control does not start aiming.
		if (Physics.Raycast(ray, out hit, 100, LayerMask_RayCastReceiver ) )
		{
			if( hit.collider.gameObject.tag != "Pause")
			{
				isClicked = true;
				// Both ends start at the hit point, which gives an invisible zero-length line
				// until the first drag.
				initialPosition = endPosition = hit.point;
				lineRenderer.SetPosition(0, hit.point);
				lineRenderer.SetPosition(1, hit.point);
			}
		}
	}
	
	public bool IsTiroForteSuficiente()
	{
		float magnitude = (endPosition - initialPosition).magnitude;
		
		// Lines of 0.8 units or shorter are too weak to fire.
		if( magnitude <= 0.8f)
			return false;
		
		return true;
	}
	
	public void Shoot(Vector3 initialPosition, Vector3 endPosition, float lineAngle)
	{
		if (Preferences.GetInstance ().SoundActivate) 
		{
			SomTiro.Play();			
		}
		
		// Velocity is twice the drag vector in the XY plane; for example, a drag of (3,4) launches
		// at (6,8).
		Vector3 velocity = new Vector3(endPosition.x - initialPosition.x, endPosition.y - initialPosition.y, 0) * 2;

		transform.GetChild(0).GetComponent<Animation>().Play();

		GameObject goProjectile = (GameObject) Instantiate(Projetil, new Vector3(0,0,0), Quaternion.identity);
		
		float radiansOfSeparation = lineAngle * ( Mathf.PI / 180 );
		float cosAngle = Mathf.Cos(radiansOfSeparation);
		float sinAngle = Mathf.Sin(radiansOfSeparation);
		
		// These casts require a CapsuleCollider on the cannon and a BoxCollider on the projectile
		// prefab; other collider types throw.
		CapsuleCollider cannonCollider = (CapsuleCollider) this.collider;
		BoxCollider projectileCollider = (BoxCollider) Projetil.collider;
		
		// Distance from the cannon's pivot to the top of its capsule, scaled. Adding the
		// projectile's scaled half length below its center places it just clear of the cannon
		// along the shot direction.
		float cannonOffset = ( cannonCollider.height/2.0f + cannonCollider.center.y ) * this.transform.localScale.y;
		
		float projectileOffset = ( projectileCollider.size.y/2.0f - projectileCollider.center.y ) * Projetil.transform.localScale.y;
		
		float startPosX = this.transform.position.x + (cannonOffset + projectileOffset)*cosAngle;
		float startPosY = this.transform.position.y + (cannonOffset + projectileOffset)*sinAngle;
		float startPosZ = this.transform.position.z;
		goProjectile.transform.position = new Vector3( startPosX, startPosY, startPosZ);
		
		// The projectile copies the cannon's Z rotation and is then turned 180 degrees about Y.
		goProjectile.transform.eulerAngles  = new Vector3( goProjectile.transform.rotation.eulerAngles.x, 
															goProjectile.transform.rotation.eulerAngles.y,
															this.transform.rotation.eulerAngles.z );
			
		goProjectile.transform.Rotate(new Vector3(0,180,0));
		
		// Requires a Rigidbody on the projectile prefab.
		goProjectile.rigidbody.velocity = velocity;
	}
	
	/// <summary>
	/// Subtracting 90 means a line at 90 degrees (straight up) leaves the cannon at Z rotation 0.
	/// Turning by the difference from the current Z ends the cannon at angle-90; for example,
	/// current 30 and a line at 180 give a turn of 60 to reach 90.
	/// </summary>
	public void UpdateAngle(float angle)
	{
		float angleInGeometry = angle-90;
		
		float currentCannonAngle = this.transform.eulerAngles.z;
		float turnAngle = -currentCannonAngle + angleInGeometry;
		
		this.transform.Rotate( new Vector3(0,0,turnAngle) );
		
	}
	
	/// <summary>
	/// Requires children at CanhaoLimao/Armature/Plane and SparkParticle; FindChild returns null
	/// otherwise and this throws.
	/// </summary>
	public void SetLineDrawingEnabled(bool value)
	{
		isLinedrawingEnabled = value;
		
		if(isLinedrawingEnabled)
		{
			
			transform.FindChild("CanhaoLimao/Armature/Plane").renderer.materials[0].SetTexture("_MainTex", TexturaAtivo);
			transform.FindChild("SparkParticle").renderer.enabled = true;
		}
		else
		{
			transform.FindChild("CanhaoLimao/Armature/Plane").renderer.materials[0].SetTexture("_MainTex", TexturaInativo);
			transform.FindChild("SparkParticle").renderer.enabled = false;
		}
	}
}
