/*
 * Plays a timed explosion by growing this object and a flat shock-wave ring, brightening the red
 * and green channel factor and fading the ring's tint. Explode restarts the coroutine, which hands
 * the effect back to the explosion manager when time runs out. Setting Debug_Explode triggers one
 * explosion on the next Update.
 */
using UnityEngine;
using System.Collections;

public class ExplosionController : MonoBehaviour
{
    public bool Debug_Explode = false; // отладочный флаг - управляет взрывом

    private Material _material;
    private Material _shockWaveMaterial;

    public GameObject ShockWave;

    public float ExplosionTime = 2.0f;
    public float ExplosionScale = 2.0f;
    public float MaxChanelFactor = 3.0f;

    void Awake()
    {
        _material = GetComponent<Renderer>().material;
        _shockWaveMaterial = ShockWave.GetComponent<Renderer>().material;
    }

    void Update()
    {
        if (Debug_Explode)
        {
            Explode();
            // The flag is cleared right after use, so setting it once gives exactly one explosion.
            Debug_Explode = false;
        }
    }

    public void Explode()
    {
        // Stopping the named coroutine first means a second Explode during a running effect
        // restarts it from zero instead of running two at once.
        StopCoroutine("Explosion");
        StartCoroutine("Explosion");
    }

    IEnumerator Explosion()
    {
        float timer = ExplosionTime;
        float r = 0;
        float g = 0;
        float b = 0;

        float scale = 0;

        while (timer > 0)
        {
            timer -= Time.deltaTime;

            // Goes from 0 to 1 over ExplosionTime. Example: ExplosionTime 2 and 0.5 s elapsed give
            // ratio 0.25 and scale 0.25 + 0.25 × (2 - 0.25) ≈ 0.69.
            float ratio = (1.0f - timer / ExplosionTime);

            r = Mathf.Lerp(0.1f, MaxChanelFactor, ratio);
            g = Mathf.Lerp(0.1f, MaxChanelFactor, ratio);

            scale = Mathf.Lerp(0.25f, ExplosionScale, ratio);

            transform.localScale = new Vector3(scale, scale, scale);
            ShockWave.transform.localScale = new Vector3(scale, 0.04f, scale);

            // Alpha is the remaining time divided by 20, so with ExplosionTime 2 the ring starts
            // near 0.1 alpha and fades toward 0.
            _shockWaveMaterial.SetColor("_TintColor", new Color(1.0f, 0.2f, 0.0f, (timer / 20.0f)));

            _material.SetVector("_ChannelFactor", new Vector4(r, g, b, 0.0f));

            yield return 0;
        }

        // Runs once the timer reaches zero and returns this effect to the manager.
        SingletonBehaviour<ExplotionManager>.instance.ReturnElement(this);
    }
}
