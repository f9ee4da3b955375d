/*
 * Shows newly collected license plates one after another by flipping copies of this object. The
 * main coroutine takes each queued plate and hides the previous copy, waiting one second. It then
 * destroys that copy, builds a mesh-renderer copy with the new plate's texture and flips it into
 * view. InCorutine stops OnEnable from starting a second run while one is going.
 */
using UnityEngine;
using System.Collections;
using ExtensionMethods;
using System.Collections.Generic;

public class NewLicensePlatesArray : SingletonBehaviour<NewLicensePlatesArray> {

	private GameObject NewLicensePlate;

	private bool InCorutine = false;

	/// <summary>
	/// Hidden and shown poses differ only by 90 degrees about x.
	/// </summary>
	private Quaternion GoalRotationOnHide = Quaternion.Euler(new Vector3(00, 180, 0));
	private Quaternion GoalRotationOnShow = Quaternion.Euler(new Vector3(90, 180, 0));



	private IEnumerator ShowAllCollectedPlates()
	{
		InCorutine = true;

		// A copy left from an earlier run is destroyed at once, without the hide animation.
		if (NewLicensePlate != null)		
			Destroy(NewLicensePlate);			

		while( LicensePlatesManager.NewLicensePlates.Count > 0)
		{
			Debug.LogWarning("DEQUEUEEEEE" + LicensePlatesManager.NewLicensePlates.Count);

			LicensePlateEntity currentPlate = LicensePlatesManager.NewLicensePlates[0];

			if (NewLicensePlate != null)
			{ 
				StartCoroutine(Hide());
				yield return new WaitForSeconds(1.0f);
				Destroy(NewLicensePlate);
			}
            
			// The entry is removed before the copy is built, so the loop ends when the queue is
			// empty.
			LicensePlatesManager.NewLicensePlates.Remove(currentPlate);
            NewLicensePlate = Stuff.InstantiateUtilities.CopyObjectAsMeshRenderer(gameObject);

            currentPlate.ChangeTexture(NewLicensePlate);
			StartCoroutine(Show());
			yield return new WaitForSeconds(1.0f);					
		}
		InCorutine = false;

	}

	private IEnumerator Show()
	{
		float time = 0;
		while(time < 1.0)
		{
			// Reaches 1 after about 0.25 s. The square-root easing turns fast early: at time 0.25
			// the weight is 0.5.
			time += 4.0f * Time.deltaTime;
			if (NewLicensePlate != null)
			{ 
				NewLicensePlate.transform.localRotation = Quaternion.Lerp(GoalRotationOnHide, GoalRotationOnShow, Mathf.Pow(time, 0.5f));
			}
			yield return new WaitForEndOfFrame();
		}
	}

	private IEnumerator Hide()
	{
		float time = 0;
		while(time < 1.0)
		{
			// Takes about 0.5 s. The eighth-power easing barely moves at first: at time 0.5 the
			// weight is about 0.004.
			time += 2.0f * Time.deltaTime;
			if (NewLicensePlate != null)
			{ 
				NewLicensePlate.transform.localRotation = Quaternion.Lerp(GoalRotationOnShow, GoalRotationOnHide, Mathf.Pow(time, 8));
			}
			yield return new WaitForEndOfFrame();
		}
	}

	void OnEnable()
	{
		if (!InCorutine)
		{
			StartCoroutine(ShowAllCollectedPlates());
		}
	}

	void OnDisable()
	{
		// Clearing the flag lets the next OnEnable start a fresh run.
		InCorutine = false;
	}
}
