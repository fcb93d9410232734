/*
 * Endless level loop that leapfrogs two pattern instances: current is assigned beforehand, and
 * next is spawned under patternsPivot at Start. Once the character passes xTrigger, next jumps one
 * offset step ahead and is reinitialized, and the two references swap, so the same two objects
 * keep being reused.
 */
using UnityEngine;

public class PatternLoop : MonoBehaviour
{

	public Transform patternsPivot;

	public GameObject prefabOfPattern;

	public Vector3 startPoint;

	public Vector3 patternsOffset;

	public float xTrigger;

	public float xTriggerOffset;

	public int index;

	public EndlessPattern current;

	public EndlessPattern next;

	private EndlessPattern _bufferOfPattern;

	public bool rotate;

	private void Start()
	{
		this.BuildLevel();
	}

	private void Update()
	{
		this.Trigger();
	}

	private void Trigger()
	{
		if (AbstractPlayableCharacter.instance.Position.x > this.xTrigger)
		{
			this.OnTrigger();
		}
	}

	private void OnTrigger()
	{
		this.MoveNextForward();
	}

	private void BuildLevel()
	{
		this.next = Instantiate(this.prefabOfPattern, this.patternsPivot).GetComponent<EndlessPattern>();
		if (rotate)
		{
			next.gameObject.transform.localEulerAngles = new Vector3(-90, 0, 0);
		}
		else
		{
			next.gameObject.transform.localEulerAngles = new Vector3(0, 0, 0);
		}
		// Next starts one offset behind startPoint. With startPoint (0,0,0) and offset (30,0,0) it
		// sits at x = -30; the first trigger moves it to x = 30 (index 1), and the second moves
		// the other pattern to x = 60.
		this.next.gameObject.transform.localPosition = this.startPoint - this.patternsOffset;
		this.MoveTriggerToStartPosition();
	}

	private void MoveTriggerToStartPosition()
	{
		this.xTrigger = this.current.transform.position.x + this.xTriggerOffset;
	}

	private void MoveNextForward()
	{
		this.index++;
		this.next.gameObject.transform.localPosition = this.startPoint + this.patternsOffset * this.index;
		this.next.Reinitialize();
		this.MoveTriggerNextPosition();
		this._bufferOfPattern = this.current;
		this.current = this.next;
		this.next = this._bufferOfPattern;
	}

	private void MoveTriggerNextPosition()
	{
		// Read from next before the swap, so the trigger follows the pattern just moved forward,
		// in world space.
		this.xTrigger = this.next.gameObject.transform.position.x + this.xTriggerOffset;
	}

	private void OnDrawGizmos()
	{
		if (AbstractPlayableCharacter.instance != null)
		{
			Gizmos.color = Color.green;
			Gizmos.DrawWireSphere(new Vector3(this.xTrigger, AbstractPlayableCharacter.instance.Position.y, AbstractPlayableCharacter.instance.Position.z), 0.5f);
		}
	}
}
