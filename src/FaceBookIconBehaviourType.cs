/// <summary>
/// The states FaceBookIcon.SetStatus switches between, one shown child each.
/// </summary>
public enum FaceBookIconBehaviourType
{
	HIDE,
	FACEBOOK_ICON,
	LOADING,
	CRASH
}
