using System;
using UnityEngine;

/// <summary>
/// How fast the road's curve changes; a wreck holds it still.
/// </summary>
public class CurvatureManager : MonoBehaviour
{
	[Serializable]
	public class CurveParameters
	{
		public float ChangeCurveSpeed = 3;
	}

	public CurveParameters Parameters = new CurveParameters();
}
