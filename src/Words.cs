/*
 * Serializable set holding its die-face words and display name.
 */
using UnityEngine;

[System.Serializable]
public class Words
{
	public string[] words;
	public string name;


	public Words(string[] words, string name){
		this.words = words;
		this.name = name;
	}
}
