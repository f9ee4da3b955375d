using UnityEngine;

/// <summary>
/// The traffic's switches, and the clock that weaving movement follows.
/// </summary>
public class MobManager : MonoBehaviour
{
	public static MobManager instance;

	public bool generationOn = true;
	public bool _isGenerationFinish;
	public GenerationMode targetGenerationMode = GenerationMode.Traffic;
	public float sinTime;

	void Awake()
	{
		instance = this;
	}

	void Update()
	{
		sinTime += Time.deltaTime;
	}
}
