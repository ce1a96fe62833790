/*
 * Builds the endless track ahead of the player from pooled prefabs. Whenever the player passes
 * PlayerGenZ, Generate appends a group at spawnVector, and each spawn moves spawnVector, BlockGenZ
 * and PlayerGenZ by that piece's Length. Changing blocks come from pool indices 5 to 12 and
 * spacers from 0 to 2, so the order of ObjectPool.instance.startupPools matters. Once started, a
 * repeating SpeedInc raises test2's AccelerationCfc up to MaxSpeed.
 */
using UnityEngine;

public class GenerateBlocks : MonoBehaviour {

	
	public static GenerateBlocks instance;
	Transform player;

	public float step;
	public float BlockGenZ = 10;
	public float PlayerGenZ;

	public int difficult;

	int blockRandomIndex;
	Vector3 spawnVector;

	BlockChange blockChange;

	public int i;

	int selectBlockModel;

	public float SpeedIncrement;
	public float MaxSpeed;
	public float SpeedIncTime;
	// Use this for initialization
	void Start () {
		// Speed tuning is read from config here; StartSpeedIncInvoke must be called later for it
		// to take effect.
		SpeedIncrement = GCCconfigsHandler.GetParamConfigFloat("SpeedIncrement");
		MaxSpeed = GCCconfigsHandler.GetParamConfigFloat("MaxSpeed");
		SpeedIncTime = GCCconfigsHandler.GetParamConfigFloat("SpeedIncTime");



		instance = this;
		// Needs test2.Instance assigned before this Start runs.
		player = test2.Instance.transform;
		spawnVector = new Vector3(0, 0.5f, BlockGenZ);
	}
	void FixedUpdate () {
					Generate();
	}
	public void StartSpeedIncInvoke()
	{
		// The guard stops a second repeating invoke from stacking; the first increase comes after
		// SpeedIncTime seconds.
		if (!IsInvoking("SpeedInc"))
			InvokeRepeating("SpeedInc", SpeedIncTime, SpeedIncTime);
	}
	void Generate()
	{
		if (PlayerGenZ <= player.position.z)
		{
			// The first three passes each add a changing block, its gap and an empty block. After
			// that, i counts changing blocks in the current run: with difficult 3, three passes
			// raise i to 3, and the fourth adds one more block, resets i, adds two empties and
			// raises difficult to 4. Each run therefore holds difficult+1 changing blocks.
			if (difficult < 3)
			{
				AddChangingBlock();
				AddEmptyAfterBlock();
				AddEmptyBlock();
				difficult++;
			}
			else if (i != difficult)
			{
				AddChangingBlock();
				AddEmptyAfterBlock();
				i++;
			}
			else
			{

				// Runs while i still equals difficult, which is what lets AddChangingBlock flag
				// this block as lastBlock; resetting i first would lose that.
				AddChangingBlock();
				AddEmptyAfterBlock();
				i = 0;
				AddEmptyBlock();
				AddEmptyBlock();
				difficult++;
			}
		}
	}
	void SpeedInc()
	{
		// Clamped after the add, e.g. 0.03+0.01 with MaxSpeed 0.035 ends at 0.035.
		test2.Instance.AccelerationCfc += SpeedIncrement;
		if (test2.Instance.AccelerationCfc > MaxSpeed)
		{

			test2.Instance.AccelerationCfc = MaxSpeed;
		}
	}
	void AddChangingBlock()
	{
		// Integer Random.Range(1, 3) gives 1 or 2, choosing one of two block families.
		blockRandomIndex = Random.Range(1, 3);
		// Up to difficult 6 only model 0 is used. Later, family 2 always gets model 1 and family 1
		// gets model 1 or 2. The pool index is family×5+model, so family 2 model 1 is index 11.
		if (difficult <= 6)
		{
			selectBlockModel = 0;
		}
		else if (blockRandomIndex == 2)
		{
			selectBlockModel = 1;
		}
		else selectBlockModel = Random.Range(1, 3);
		blockChange = ObjectPool.Spawn(ObjectPool.instance.startupPools[blockRandomIndex * 5 + selectBlockModel].prefab, spawnVector, Quaternion.identity).GetComponent<BlockPreferences>().blockChange;

		blockChange.lastBlock = false;

		// Action comes from NeedAction: Abs(1 − NeedAction) turns 0 into 1 and 1 into 0, and the
		// random form gives 0 when the roll equals NeedAction. The first block of a run and odd
		// positions use the fixed form; even positions after the first use the random one.
		if (i == 0)
		{
			if (blockRandomIndex != 2)
			{

				blockChange.Action = Mathf.Abs(1 - blockChange.NeedAction);
			}
			else
			{
				blockChange.Action = Mathf.Abs(1 - blockChange.NeedAction);
			}
		}
		else
		{
			if (i % 2 == 0)
			{
				if (blockRandomIndex != 2)
				{

					blockChange.Action = Mathf.Abs(Random.Range(0, 2) - blockChange.NeedAction);
				}
				else
				{
					blockChange.Action = Mathf.Abs(Random.Range(0, 2) - blockChange.NeedAction);
				}
			}
			else
			{
				if (blockRandomIndex != 2)
				{

					blockChange.Action = Mathf.Abs(1 - blockChange.NeedAction);
				}
				else
				{
					blockChange.Action = Mathf.Abs(1 - blockChange.NeedAction);
				}
			}
		}
		// Only a family-2 block placed while i equals difficult, the closing block of a run, is
		// flagged lastBlock.
		if (blockRandomIndex == 2)
		{
			if (i == difficult)
			{
				blockChange.lastBlock = true;
			}
		}
		// Family 1 gets 0 or 1, or 0.5 for model 2; family 2 gets 0 or 0.5, or 1 when last.
		// AddEmptyAfterBlock reads this next.
		if (blockRandomIndex == 1)
		{
			if (selectBlockModel != 2)
				blockChange.ActionVariable = Random.Range(0, 2);
			else
				blockChange.ActionVariable = 0.5f;
		}
		else
		{
			if (blockChange.lastBlock)
			{
				blockChange.ActionVariable = 1;
			}
			else
			{
				blockChange.ActionVariable = Random.Range(0, 2) * 0.5f;
			}
		}

		// All three cursors move by the block's Length, so the next piece starts where this one
		// ends.
		step = blockChange.Length;
		spawnVector.z += step;
		BlockGenZ += step;
		PlayerGenZ += step;
	}
	void AddEmptyBlock()
	{

		step = ObjectPool.Spawn(ObjectPool.instance.startupPools[0].prefab, spawnVector, Quaternion.identity).GetComponent<BlockPreferences>().Length;
		spawnVector.z += step;
		BlockGenZ += step;
		PlayerGenZ += step;
	}
	void AddEmptyAfterBlock()
	{
		// Relies on blockRandomIndex and blockChange from the preceding AddChangingBlock. Family 2
		// takes pool 1 at AccelerationCfc up to 0.035, otherwise pool 0. Other blocks with
		// ActionVariable 0 take pool 2 or 1 by the same test. Everything else takes pool 0.
		if (blockRandomIndex == 2)
		{
			if (test2.Instance.AccelerationCfc <= 0.035f)
			{
				step = ObjectPool.Spawn(ObjectPool.instance.startupPools[1].prefab, spawnVector, Quaternion.identity).GetComponent<BlockPreferences>().Length;
			}
			else
			{
				step = ObjectPool.Spawn(ObjectPool.instance.startupPools[0].prefab, spawnVector, Quaternion.identity).GetComponent<BlockPreferences>().Length;
			}
		}
		else if (blockChange.ActionVariable == 0)
		{
			if (test2.Instance.AccelerationCfc <= 0.035f)
			{
				step = ObjectPool.Spawn(ObjectPool.instance.startupPools[2].prefab, spawnVector, Quaternion.identity).GetComponent<BlockPreferences>().Length;
			}
			else
			{
				step = ObjectPool.Spawn(ObjectPool.instance.startupPools[1].prefab, spawnVector, Quaternion.identity).GetComponent<BlockPreferences>().Length;
			}
		}
		else
		{
			step = ObjectPool.Spawn(ObjectPool.instance.startupPools[0].prefab, spawnVector, Quaternion.identity).GetComponent<BlockPreferences>().Length;
		}
		spawnVector.z += step;
		BlockGenZ += step;
		PlayerGenZ += step;
	}
	void AddEmptyShortBlock()
	{
		step = ObjectPool.Spawn(ObjectPool.instance.startupPools[2].prefab, spawnVector, Quaternion.identity).GetComponent<BlockPreferences>().Length;
		spawnVector.z += step;
		BlockGenZ += step;
		PlayerGenZ += step;
	}
}
