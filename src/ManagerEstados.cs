using UnityEngine;

/// <summary>
/// Carries the edit index (FillDices.NEW_WORDS means new) and die count between scenes.
/// </summary>
public class ManagerEstados : MonoBehaviour
{
	public int indexEdit;
	public int countUser;
	void Start ()
	{
	}
	
	void Update ()
	{
	}
}
