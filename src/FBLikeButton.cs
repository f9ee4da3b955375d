/*
 * Holds the inspector settings for a like button: an object to disable, a status icon and which of
 * two like actions it stands for.
 */
using UnityEngine;

public class FBLikeButton : MenuButtonSWRVE {
	
	
	public GameObject objectToDisable;
	public FaceBookIcon icon;
	
	public enum Actions{
		likeFastOutlaw,
		likeJalvaNix
	}
	
	public Actions action = Actions.likeFastOutlaw;
	
	protected void Start()
    {
		
    }
	
    public override void OnTouch()
    {
				
    }
    
    private void OnProcessingFinish(bool succeed)
    {
    	
    }
}
