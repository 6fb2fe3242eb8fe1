/*
 * Scales a particle effect by ScaleSize: Awake stores, for this object and each active child
 * particle system, its start size and, where a renderer exists, its lengthScale and velocityScale
 * in one flat list. Start sets the uniform local scale and writes those values back multiplied by
 * it. Start reads the list with a running index in the order Awake filled it, so the set of active
 * systems and renderers must not change between the two.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AssDianGongDianZi_ScaleParticles : MonoBehaviour {
    /// <summary>
    /// References to the child particle system components.
    /// </summary>
    private ParticleSystem[] particles;
    //缩放尺寸
    public float ScaleSize=1;
    /// <summary>
    /// List of initial particle system sizes.
    /// </summary>
    private List<float> initialSizes = new List<float>();
    void Awake()
    {       
        ParticleSystem[] components = gameObject.GetComponentsInChildren<ParticleSystem>();       
        foreach (ParticleSystem particleSys in components)
        {
            // Each system adds one entry, or three when it has a renderer, which is the layout
            // Start's index walks.
            initialSizes.Add(particleSys.startSize);
            ParticleSystemRenderer renderer = particleSys.GetComponent<ParticleSystemRenderer>();
            if (renderer)
            {
                initialSizes.Add(renderer.lengthScale);
                initialSizes.Add(renderer.velocityScale);
            }
        }
    }
    // Use this for initialization
    void Start()
    {     
        gameObject.transform.localScale = new Vector3(ScaleSize, ScaleSize, ScaleSize);
        int i = 0;         
        particles = gameObject.GetComponentsInChildren<ParticleSystem>();
        // Go through all the particle systems
        foreach (ParticleSystem particleSys in particles)
        {
            // Change the particle size
            particleSys.startSize = initialSizes[i++] * gameObject.transform.localScale.x;                       
            ParticleSystemRenderer renderer = particleSys.GetComponent<ParticleSystemRenderer>();
            // Change the particle renderers, if any
            if (renderer)
            {
                renderer.lengthScale = initialSizes[i++] * gameObject.transform.localScale.x;                
                renderer.velocityScale = initialSizes[i++] * gameObject.transform.localScale.x;
            }
        }       
    }
    /// <summary>
    /// particles is filled in Start, so this coroutine must begin after Start; it activates each
    /// system's GameObject after t seconds.
    /// </summary>
    IEnumerator setActive(float t)
    {
        yield return new WaitForSeconds(t);
        foreach (var item in particles)
        {
            item.gameObject.SetActive(true);
        }
    }
}
