/*
 * After a random delay of 0 to 1 seconds, switches the skeleton to the idle_vedich animation, so
 * copies created together start out of step.
 */
using System.Collections;

using System.Collections.Generic;

using UnityEngine;



public class PawnEndgame : MonoBehaviour

{

	private void Start()

	{

		float delayTime = Random.Range(0f, 1f);

		StartCoroutine(StartAnimation(delayTime));

	}



	IEnumerator StartAnimation(float delayTime)

	{

		yield return new WaitForSeconds(delayTime);



		GetComponent<SkeletonAnimation>().AnimationName = "idle_vedich";

	}
}
