/*
 * Level part that takes its id from a counter shared by all parts, and forwards SetUp to each of
 * its obstacle nodes in list order.
 */
using UnityEngine;
using System.Collections.Generic;

public class PartParametrs : MonoBehaviour
{
	public List<PartLevel_ObstacleGeneration> obstaclesGenerationNodes;

    private bool setUp = false;
    
    private int _id = -1;

    /// <summary>
    /// The counter is shared by every instance. After ResetCounter, three parts whose ids are first
    /// read in order get 0, 1 and 2.
    /// </summary>
    private static int inicializedCount = 0;
    
    public int id
    {
        get
        {
            // The first read assigns the next counter value; reads after that return the same id.
            if (!setUp)
            {
                _id = inicializedCount++;
                setUp = true;
                return _id;
            }
            else
                return _id;
        }
        // Assigning an id marks the part as set up, so a later read does not take a counter value.
        set
        {
            setUp = true;
            _id = value;
        }
    }

    public void SetUp()
    {
        foreach (PartLevel_ObstacleGeneration n in obstaclesGenerationNodes)
        {
            n.SetUp();
        }
    }

    public static void ResetCounter()
    {
        inicializedCount = 0;
    }
}
