/*
 * Holds a list of obstacle color pairs and picks one at random as the current pair, on Awake or on
 * request. The list must not be empty for that pick to work.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class TubeObstacleColors : MonoBehaviour
{
	[Serializable]
	public struct ObstacleColors
	{
		public Color ObstacleColor1;
		public Color ObstacleColor2;
	}

	public ObstacleColors currentObstacleColor;
	public List<ObstacleColors> obstacleColors = new List<ObstacleColors>();
	public Color CameraColor = Color.white;
	public Color TubeTextureCol = UserDefaultsHandler.hexToColor("FFFFFFFF");

	private void Awake()
	{
		resetObstacleCurrentColor();
	}

	public void resetObstacleCurrentColor()
	{
		currentObstacleColor = obstacleColors[UnityEngine.Random.Range(0, obstacleColors.Count)];
	}

    private void Start()
	{
	}

	private void Update()
	{
	}
}
