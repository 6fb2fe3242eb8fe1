/*
 * Scales the object and its child particle systems by ScaleSize. Awake records each start size
 * and, where a renderer exists, its length and velocity scales. Start multiplies them by the new
 * scale and switches systems with renderers off, then turns all systems back on after 0.2 s.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class AssNuoDunDingLi_ScaleParticles : MonoBehaviour
{
	private ParticleSystem[] particles;
	public float ScaleSize = 1.0f;
	List<float> initialSizes = new List<float>();

	void Awake ()
	{
		ParticleSystem[] particles = gameObject.GetComponentsInChildren<ParticleSystem>();
		foreach (ParticleSystem ps in particles)
		{
			initialSizes.Add (ps.startSize);

			var renderer = ps.GetComponent<ParticleSystemRenderer> ();
			if (renderer) {
				initialSizes.Add (renderer.lengthScale);
				initialSizes.Add (renderer.velocityScale);
			}
		}
	}

	void Start ()
	{
		gameObject.transform.localScale = new Vector3 (ScaleSize, ScaleSize, ScaleSize);
		int i = 0;
		particles = gameObject.GetComponentsInChildren<ParticleSystem>();
		foreach (ParticleSystem ps in particles)
		{
			// Reads initialSizes in the order Awake wrote it, one or three entries per system, so
			// the children must match those found in Awake; e.g. ScaleSize 2 turns a start size of
			// 0.5 into 1.
			ps.startSize = initialSizes[i++] * gameObject.transform.localScale.x;
			var renderer = ps.GetComponent<ParticleSystemRenderer> ();
			if (renderer) {
				//Scaling both values
				renderer.lengthScale = initialSizes [i++] * gameObject.transform.localScale.x;
				renderer.velocityScale = initialSizes [i++] * gameObject.transform.localScale.x;
				//Disabling and enabling particles (so Unity to change accordingly after prefab scaling)
				ps.gameObject.SetActive(false);  

			}
		}
		StartCoroutine (setActive (0.2f));
		
	}
	IEnumerator setActive(float t){
		yield return new WaitForSeconds (t);
		foreach (ParticleSystem ps in particles) {

			ps.gameObject.SetActive(true);
		}
	}
}
