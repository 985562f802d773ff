/*
 * Places power-up pickups ahead of the player. GeneratePowerUp picks a random prefab, using index
 * 0 instead when the pick repeats the last index. It puts the pickup in one of three lanes at
 * height 2, 1000 to 1999 units beyond the player's z. FixMorePowerUps places another random prefab
 * in a random lane at height 2 or 4, at the z held in miDist, then pushes miDist further along, so
 * repeated calls space pickups down the track. Both do nothing in IGL mode. DeleteOldPowerups
 * destroys the tracked instances and re-seeds miDist.
 */
using UnityEngine;
using System.Collections.Generic;

	public class PowerUpGenerator : MonoBehaviour {


    private float miDist;
    public Transform _PowerUpTrns;
    public List<Transform> _PowerUpList;
    public List<Transform> _GeneratedPowerUps = new List<Transform>();
    public List<float> _PowerUpTimer = new List<float>();
    public ePowerUps _PowerUps;

    public bool _IsHeroGenerated;

    private int miNumberOfPowerUps;
    private int mfPwerUpXpos;
    private int mfPowerUpYpos;
    private float mfPowerUpZpos;
    private int miPowerpNo;
    /// <summary>
    /// Index of the previous GeneratePowerUp pick. FixMorePowerUps neither reads nor updates it.
    /// </summary>
    private int miLastPowerUpNo;
    /// <summary>
    /// Shared scratch position. Each axis is overwritten in turn before it is applied to the new
    /// instance.
    /// </summary>
    private Vector3 mvecPowerUpPos = new Vector3(0.0f, 0.0f, 0.0f);
    
    void Start()
    {
        // Integer Random.Range excludes its upper bound, so the first spacing is 1000 to 2999.
        miDist = Random.Range(1000, 3000);
        // Cached once at Start, so prefabs added to _PowerUpList later are never chosen.
        miNumberOfPowerUps=_PowerUpList.Count;
    }

    public void GeneratePowerUp()
    {
		if (GameManager._IsIGLRunning) {
			return;
		}
        miPowerpNo = Random.Range(0, miNumberOfPowerUps);

        if (miLastPowerUpNo == miPowerpNo)
        {
            Debug.Log("miPowerpNo = " + miPowerpNo);
            miPowerpNo = 0;
            Debug.Log("now = " + miPowerpNo);
        }

        // These instances and the ones from FixMorePowerUps go into _GeneratedPowerUps, which
        // DeleteOldPowerups removes.
        _PowerUpTrns = Instantiate(_PowerUpList[miPowerpNo]);
        miLastPowerUpNo = miPowerpNo;

        _GeneratedPowerUps.Add(_PowerUpTrns);
        FixPowerUpPos();
    }

    //Fix the Power Up to a Position
    void FixPowerUpPos()
    {
        //assigning X value
        mfPwerUpXpos = Random.Range(0, 3);
        // Lane 0 is the centre, lane 1 is x = -4.5 and lane 2 is x = 4.5. Random.Range(0, 3) never
        // reaches default.
        switch (mfPwerUpXpos)
        {
            case 0: mvecPowerUpPos.Set(0, mvecPowerUpPos.y, mvecPowerUpPos.z);
                break;
            case 1: mvecPowerUpPos.Set(-4.5f, mvecPowerUpPos.y, mvecPowerUpPos.z);
                break;
            case 2: mvecPowerUpPos.Set(4.5f, mvecPowerUpPos.y, mvecPowerUpPos.z);
                break;
            default:
                break;
        }

        //assigning Y value
		mfPowerUpYpos = Random.Range(0,2);
        // Every case here gives height 2, unlike FixMorePowerUps.
        switch (mfPowerUpYpos)
        {
            case 0: mvecPowerUpPos.Set(mvecPowerUpPos.x, 2.0f, mvecPowerUpPos.z);
                break;
            case 1: mvecPowerUpPos.Set(mvecPowerUpPos.x, 2.0f, mvecPowerUpPos.z);
                break;
            default:
				mvecPowerUpPos.Set(mvecPowerUpPos.x, 2.0f, mvecPowerUpPos.z);
                break;
        }
        //assigning Z value
        miDist = Random.Range(1000, 2000) + PlayerController.PlayerInstace.mPlayerTransform.position.z;
        mfPowerUpZpos = miDist;
        mvecPowerUpPos.Set(mvecPowerUpPos.x, mvecPowerUpPos.y, mfPowerUpZpos);
		if(_PowerUpTrns!=null){
			_PowerUpTrns.position=mvecPowerUpPos;
		}
    }
    // Generate some more power ups
    public void FixMorePowerUps()
    {
		if (GameManager._IsIGLRunning) {
			return;
		}
        _PowerUpTrns = Instantiate(_PowerUpList[Random.Range(0, miNumberOfPowerUps)]);
        _GeneratedPowerUps.Add(_PowerUpTrns);
        //assigning X value
        mfPwerUpXpos = Random.Range(0, 3);
        switch (mfPwerUpXpos)
        {
            case 0: mvecPowerUpPos.Set(0, mvecPowerUpPos.y, mvecPowerUpPos.z);
                break;
            case 1: mvecPowerUpPos.Set(-4.5f, mvecPowerUpPos.y, mvecPowerUpPos.z);
                break;
            case 2: mvecPowerUpPos.Set(4.5f, mvecPowerUpPos.y, mvecPowerUpPos.z);
                break;
            default:
                break;
        }
        //assigning Y value
        mfPowerUpYpos = Random.Range(0, 2);
        switch (mfPowerUpYpos)
        {
            case 0: mvecPowerUpPos.Set(mvecPowerUpPos.x, 2.0f, mvecPowerUpPos.z);
                break;
            case 1: mvecPowerUpPos.Set(mvecPowerUpPos.x, 4.0f, mvecPowerUpPos.z);
                break;
            default:
                mvecPowerUpPos.Set(mvecPowerUpPos.x, 2.0f, mvecPowerUpPos.z);
                break;
        }
        //assigning Z value
        mfPowerUpZpos = miDist;
        // The current miDist is used before it advances. For example, miDist 1820 places this
        // pickup at 1820 and sets the next one to 2820–3819.
        miDist = miDist + Random.Range(1000, 2000);
        mvecPowerUpPos.Set(mvecPowerUpPos.x, mvecPowerUpPos.y, mfPowerUpZpos);
        if (_PowerUpTrns != null)
        {
            _PowerUpTrns.position = mvecPowerUpPos;
        }
        Debug.Log(_PowerUpTrns.gameObject.name + " " + _PowerUpTrns.position + "from later");
    }
    public void DeleteOldPowerups()
    {
        foreach (Transform Item in _GeneratedPowerUps)
        {
            if (Item != null)
            {
                Destroy(Item.gameObject);
            }
        }
        // Re-seeds the spacing to an absolute z of 500 to 1999, not relative to the player.
        miDist = Random.Range(500, 2000);
    }
}
