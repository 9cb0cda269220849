// The scene table of the start: for each scene name, the objects and scripts that scene holds.
using System;
using UnityEngine;

public static class Scenes
{
	public static void Register()
	{
	}
}
