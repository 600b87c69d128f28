/*
 * One game config entry: a string key, a float value and a note.
 */
using UnityEngine;

public class GameconfigModel  {
	public string Key;
	public float Value;
	public string Note;
}
