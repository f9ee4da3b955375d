using UnityEngine;

/// <summary>
/// Shows a Facebook button's state: its icon, loading or crash; HIDE shows none.
/// </summary>
public class FaceBookIcon : MonoBehaviour
{
	public GameObject icon;
	public GameObject loading;
	public GameObject crash;

	public void SetStatus(FaceBookIconBehaviourType status)
	{
		icon.SetActive(status == FaceBookIconBehaviourType.FACEBOOK_ICON);
		loading.SetActive(status == FaceBookIconBehaviourType.LOADING);
		crash.SetActive(status == FaceBookIconBehaviourType.CRASH);
	}
}
