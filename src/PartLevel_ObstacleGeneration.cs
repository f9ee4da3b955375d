/*
 * Places one pooled chest at this node when SetUp runs: a crane chest for damage_crane and a drum
 * for drum. Other chest types do nothing. Once a chest is held, later SetUp calls return at once.
 */
using UnityEngine;


public class PartLevel_ObstacleGeneration : MonoBehaviour
{

    public ChestType type = ChestType.damage_crane;
    
    private GameObject thisChest;

    public void SetUp()
    {
        if (type == ChestType.damage_crane)
        {
            if (thisChest != null)
                return;

            thisChest = SingletonBehaviour<ChestManager>.instance.GetFree(ChestType.damage_crane);

            // An empty pool leaves thisChest null, so a later SetUp can try again.
            if (thisChest == null)
                return;

            thisChest.GetComponent<ChestBehaviour>().SetUpCrain(gameObject.transform);            
        }
        if (type == ChestType.drum)
        {
            if (thisChest != null)
                return;

            thisChest = SingletonBehaviour<ChestManager>.instance.GetFree(ChestType.drum);

            if (thisChest == null)
                return;

            thisChest.GetComponent<ChestBehaviour>().SetUpDrum(gameObject.transform);
        }
    }
}
