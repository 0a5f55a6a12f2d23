/*
 * Draws a Play button that alternates each press: it sends UpDataPath with 1, then -1, to every
 * Player-tagged unit of force 0, and sets the static contronMove to 1, then 0.
 */
using UnityEngine;


public class ContronPath : MonoBehaviour {
	
	public static int contronMove = 0;
	
	private bool isupdata = true;
	void OnGUI()
	{
		if(GUI.Button(new Rect(0,0,100,100),"Play"))
		{
			GameObject[] units=GameObject.FindGameObjectsWithTag("Player");
				
			if (units!=null)
			{
				for (int i=0;i<units.Length;i++)
				{
				  	EnemyAI EnemyScript=units[i].GetComponent<EnemyAI>();
					// Each Player-tagged object must carry an EnemyAI.
					if(EnemyScript.froceID == 0)
					{
						if(isupdata)
						{
							units[i].SendMessage("UpDataPath",1);
						}
						else {
							units[i].SendMessage("UpDataPath",-1);
						}
						
					}
				}
			}

			if(isupdata){
				contronMove = 1;
				isupdata = false;
			}
			else 
			{
				contronMove = 0;
				isupdata = true;
			}
		}
		
	}
}
