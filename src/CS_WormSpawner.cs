/*
 * Randomly spawns creatures and vehicles at set points while the game runs and is not paused. Each
 * frame it rolls one number from 0 to 2499, and each creature gets its own narrow band of that
 * roll. Worms share a cap of 30 in the static count on CS_startGameACC, and dogs a cap of 10
 * there. Trucks and snakes are limited to one at a time by the static flags here. Because the roll
 * happens once per frame, spawns per second rise with frame rate.
 */
using UnityEngine;

public class CS_WormSpawner : MonoBehaviour
{
	int pCondition;
	int pSide;
	public GameObject wormLeft;
	public GameObject wormRight;
	/// <summary>
	/// Five points per side; big worms, dogs and snakes use only the third point's x, with a height
	/// taken from one of that side's points.
	/// </summary>
	public Transform LSP1, LSP2,LSP3,LSP4,LSP5,RSP1,RSP2,RSP3,RSP4,RSP5;
	public GameObject BwormLeft;
	public GameObject BwormRight;
	public GameObject DogA;
	public GameObject DogB;
	/// <summary>
	/// Scratch height for the spawn being placed; every branch sets it before it is read.
	/// </summary>
	float lvOffsetY;
	public GameObject truck;
	public Transform TSP;
	public GameObject truckL;
	public Transform TSPL;
	/// <summary>
	/// Public and static, so any script can reach it; while it is 1 no further truck spawns, and in
	/// this class only Start sets it back to 0.
	/// </summary>
	public static int truckActive;
	/// <summary>
	/// Same rule for the two snakes.
	/// </summary>
	public static int snakeActive;
	public GameObject snakeLeft;
	public GameObject snakeRight;
	// Start is called before the first frame update
	void Start()
	{
		// Clearing both static flags here means a new scene starts with neither trucks nor snakes
		// blocked.
		pCondition = 0;
		pSide = 0;
		truckActive = 0;
		snakeActive = 0;
	}

	// Update is called once per frame
	void Update()
	{
		// State 1 is the running game; once CS_startGameACC leaves it, for instance at 100 when
		// hunger runs out, nothing spawns.
		if (CS_startGameACC.gGameState == 1)
		{
			if (globalCS.gPause == 0)
			{
				// Random.Range with ints excludes the upper bound, so the roll is 0 to 2499 and
				// each single value has a 1 in 2500 chance per frame.
				int lvRand = Random.Range(0, 2500);
				// Values 6 to 14, nine in all, give a plain worm about 9 times in 2500 frames,
				// before the cap check.
				if (lvRand > 5 && lvRand < 15)
				{
					if (CS_startGameACC.wormCount < 30)
					{
						// Rolls 1-5 use the left points and 6-10 the right ones; a roll of 0 spawns
						// nothing and leaves the count unchanged.
						int lvRand2 = Random.Range(0, 11);
						switch (lvRand2)
						{
							case 1:
								Instantiate(wormRight, new Vector3(LSP1.transform.position.x, LSP1.transform.position.y, transform.position.z), transform.rotation);
								CS_startGameACC.wormCount++;
								break;
							case 2:
								Instantiate(wormRight, new Vector3(LSP2.transform.position.x, LSP2.transform.position.y, transform.position.z), transform.rotation);
								CS_startGameACC.wormCount++;
								break;
							case 3:
								Instantiate(wormRight, new Vector3(LSP3.transform.position.x, LSP3.transform.position.y, transform.position.z), transform.rotation);
								CS_startGameACC.wormCount++;
								break;
							case 4:
								Instantiate(wormRight, new Vector3(LSP4.transform.position.x, LSP4.transform.position.y, transform.position.z), transform.rotation);
								CS_startGameACC.wormCount++;
								break;
							case 5:
								Instantiate(wormRight, new Vector3(LSP5.transform.position.x, LSP5.transform.position.y, transform.position.z), transform.rotation);
								CS_startGameACC.wormCount++;
								break;
							case 6:
								Instantiate(wormLeft, new Vector3(RSP1.transform.position.x, RSP1.transform.position.y, transform.position.z), transform.rotation);
								CS_startGameACC.wormCount++;
								break;
							case 7:
								Instantiate(wormLeft, new Vector3(RSP2.transform.position.x, RSP2.transform.position.y, transform.position.z), transform.rotation);
								CS_startGameACC.wormCount++;
								break;
							case 8:
								Instantiate(wormLeft, new Vector3(RSP3.transform.position.x, RSP3.transform.position.y, transform.position.z), transform.rotation);
								CS_startGameACC.wormCount++;
								break;
							case 9:
								Instantiate(wormLeft, new Vector3(RSP4.transform.position.x, RSP4.transform.position.y, transform.position.z), transform.rotation);
								CS_startGameACC.wormCount++;
								break;
							case 10:
								Instantiate(wormLeft, new Vector3(RSP5.transform.position.x, RSP5.transform.position.y, transform.position.z), transform.rotation);
								CS_startGameACC.wormCount++;
								break;
						}
					}
				}

				// Two values in 2500 spawn a big worm at the right-hand x, at one of the right
				// points' heights.
				if (lvRand == 15 || lvRand == 16)
				{
					if (CS_startGameACC.wormCount < 30)
					{
						// The roll is 0 to 4: rolls 1 to 4 pick those points and 0 falls to the
						// default, point 5, so each height has a 1 in 5 chance.
						int lvRand2 = Random.Range(0, 5);
						switch (lvRand2)
						{
							case 1:
								lvOffsetY = RSP1.transform.position.y;
								break;
							case 2:
								lvOffsetY = RSP2.transform.position.y;
								break;
							case 3:
								lvOffsetY = RSP3.transform.position.y;
								break;
							case 4:
								lvOffsetY = RSP4.transform.position.y;
								break;
							case 5:
								lvOffsetY = RSP5.transform.position.y;
								break;
							default:
								lvOffsetY = RSP5.transform.position.y;
								break;
						}
						Instantiate(BwormRight, new Vector3(RSP3.transform.position.x, lvOffsetY, transform.position.z), transform.rotation);
						CS_startGameACC.wormCount++;
					}
				}

				// Mirror of the branch above for the left side, with the same 1 in 5 choice of
				// height.
				if (lvRand == 17 || lvRand == 18)
				{
					if (CS_startGameACC.wormCount < 30)
					{
						int lvRand2 = Random.Range(0, 5);
						switch (lvRand2)
						{
							case 1:
								lvOffsetY = LSP1.transform.position.y;
								break;
							case 2:
								lvOffsetY = LSP2.transform.position.y;
								break;
							case 3:
								lvOffsetY = LSP3.transform.position.y;
								break;
							case 4:
								lvOffsetY = LSP4.transform.position.y;
								break;
							case 5:
								lvOffsetY = LSP5.transform.position.y;
								break;
							default:
								lvOffsetY = LSP5.transform.position.y;
								break;
						}
						Instantiate(BwormLeft, new Vector3(LSP3.transform.position.x, lvOffsetY, transform.position.z), transform.rotation);
						CS_startGameACC.wormCount++;
					}
				}



				// Dogs use their own cap of 10 in dogCount, separate from the worm count; 50 or 51
				// places DogA on the right.
				if (lvRand == 50 || lvRand == 51)
				{
					if (CS_startGameACC.dogCount < 10)
					{
						int lvRand2 = Random.Range(0, 5);
						switch (lvRand2)
						{
							case 1:
								lvOffsetY = RSP1.transform.position.y;
								break;
							case 2:
								lvOffsetY = RSP2.transform.position.y;
								break;
							case 3:
								lvOffsetY = RSP3.transform.position.y;
								break;
							case 4:
								lvOffsetY = RSP4.transform.position.y;
								break;
							case 5:
								lvOffsetY = RSP5.transform.position.y;
								break;
							default:
								lvOffsetY = RSP5.transform.position.y;
								break;
						}
						Instantiate(DogA, new Vector3(RSP3.transform.position.x, lvOffsetY, transform.position.z), transform.rotation);
						CS_startGameACC.dogCount++;
					}
				}

				// 60 or 61 places DogB on the left, at the left points' heights.
				if (lvRand == 60 || lvRand == 61)
				{
					if (CS_startGameACC.dogCount < 10)
					{
						int lvRand2 = Random.Range(0, 5);
						switch (lvRand2)
						{
							case 1:
								lvOffsetY = LSP1.transform.position.y;
								break;
							case 2:
								lvOffsetY = LSP2.transform.position.y;
								break;
							case 3:
								lvOffsetY = LSP3.transform.position.y;
								break;
							case 4:
								lvOffsetY = LSP4.transform.position.y;
								break;
							case 5:
								lvOffsetY = LSP5.transform.position.y;
								break;
							default:
								lvOffsetY = LSP5.transform.position.y;
								break;
						}
						Instantiate(DogB, new Vector3(LSP3.transform.position.x, lvOffsetY, transform.position.z), transform.rotation);
						CS_startGameACC.dogCount++;
					}
				}

				// Only 2497, 2498 and 2499 pass, so a right truck has a 3 in 2500 chance per frame
				// while none is active.
				if (lvRand > 2496 && truckActive == 0) //Truck right
				{
					Instantiate(truck, new Vector3(TSP.transform.position.x, TSP.transform.position.y, transform.position.z), transform.rotation);
					truckActive = 1;
				}

				// A single value, 2450, gives the left truck 1 in 2500; both trucks share
				// truckActive, so either one blocks the other.
				if (lvRand == 2450 && truckActive == 0) //Truck left
				{
					Instantiate(truckL, new Vector3(TSPL.transform.position.x, TSPL.transform.position.y, transform.position.z), transform.rotation);
					truckActive = 1;
				}
				if (lvRand == 100 && snakeActive == 0) //SnakeRight
				{
					// Rolls 1 and 3 pick point 3, rolls 2 and 4 pick point 4, and 0 falls to point
					// 5, so snakes use only those three heights, with 3 and 4 each twice as likely
					// as 5.
					int lvRand2 = Random.Range(0, 5);
					switch (lvRand2)
					{
						case 1:
							lvOffsetY = RSP3.transform.position.y;
							break;
						case 2:
							lvOffsetY = RSP4.transform.position.y;
							break;
						case 3:
							lvOffsetY = RSP3.transform.position.y;
							break;
						case 4:
							lvOffsetY = RSP4.transform.position.y;
							break;
						case 5:
							lvOffsetY = RSP5.transform.position.y;
							break;
						default:
							lvOffsetY = RSP5.transform.position.y;
							break;
					}
					Instantiate(snakeRight, new Vector3(RSP3.transform.position.x, lvOffsetY, transform.position.z), transform.rotation);
					snakeActive = 1;
				}

				if (lvRand == 101 && snakeActive == 0) //SnakeLeft
				{
					// Same weighting on the left points.
					int lvRand2 = Random.Range(0, 5);
					switch (lvRand2)
					{
						case 1:
							lvOffsetY = LSP3.transform.position.y;
							break;
						case 2:
							lvOffsetY = LSP4.transform.position.y;
							break;
						case 3:
							lvOffsetY = LSP3.transform.position.y;
							break;
						case 4:
							lvOffsetY = LSP4.transform.position.y;
							break;
						case 5:
							lvOffsetY = LSP5.transform.position.y;
							break;
						default:
							lvOffsetY = LSP5.transform.position.y;
							break;
					}

					Instantiate(snakeLeft, new Vector3(LSP3.transform.position.x,lvOffsetY, transform.position.z), transform.rotation);
					snakeActive = 1;
				}
			}

		}
	}
}
