/*
 * Colours a tappable block and holds its jump-or-slide action. Update applies a pending switch by
 * flipping Action between 0 and 1 and passes the new value to test2 when this is test2's current
 * block. It then paints the block gray for UnknownColor, or else in test2's jump or slide colour.
 * Entering the player's trigger makes this block test2's current one.
 */
using UnityEngine;

public class BlockChange : MonoBehaviour {
	public int NeedAction;
	public int Action;
	public float ActionVariable;
	public float Length;
	public bool lastBlock;
	public bool Static = true;
	public bool UnknownColor;
	Renderer rend;

	void Awake () {
		rend = GetComponent<Renderer>();
	}
	void Update () {
		// A tap clears Static: the block switches its action once and is static again.
		if (!Static)
		{
			Action = 1 - Action;
			Static = true;
			if (test2.Instance.block == this)
			{
				test2.ActionHero = Action;
			}
		}
		Paint();
	}
	void Paint()
	{
		if (UnknownColor)
			rend.material.color = Color.gray;
		else
			rend.material.color = Action == 1 ? test2._colorJump : test2._colorSlide;
	}
	void OnTriggerEnter(Collider hitCollider)
	{
		if (hitCollider.tag == "Player")
		{
			test2.Instance.block = this;
			test2.Instance.currentblock = transform;
			test2.Instance.currentBlockPositionZ = transform.position.z;
			test2.Instance.calculate = true;
			test2.ActionHero = Action;
		}
	}
}
