/*
 * Counts frames while summing Time.deltaTime, and once the sum passes one second writes the count
 * to the sibling Text and restarts.
 */
using UnityEngine;
using UnityEngine.UI;

public class FPS : MonoBehaviour
{
	private Text text;
	private int frames;
	private float time;

	void Start ()
	{
		text = GetComponent<Text>();
	}

	void Update ()
	{
		frames++;
		time += Time.deltaTime;

		if (time > 1f)
        {
			text.text = "FPS:" + frames;
			frames = 0;
			time = 0;
		}
	}
}
