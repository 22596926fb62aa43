/*
 * Keeps triggerCollector as the set of objects now overlapping this trigger, each added once on
 * enter and removed on exit. It also checks children for this same script and parses card values
 * from names.
 */
using UnityEngine;
using System.Collections.Generic;

public class NumberCardScript : MonoBehaviour {

	public List<GameObject> triggerCollector ;
	// Use this for initialization
	void Start () {
		triggerCollector = new List<GameObject> ();
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnTriggerEnter(Collider theCollider)
	{
		GameObject g = theCollider.gameObject;
		if (!triggerCollector.Contains(g)) 
		{
			triggerCollector.Add(g);
		}

	}

	public bool compareChild()
	{
		bool returnVal = false;
		for(int i=0;i<transform.childCount;i++)
		{
			NumberCardScript script = transform.GetChild(i).GetComponent<NumberCardScript>();
			if(script!=null){
				returnVal = true;
				break;
			}
		}
		return returnVal;
	}

	void OnTriggerExit(Collider theCollider)
	{
		GameObject trigger = theCollider.gameObject;
		
		if (triggerCollector.Contains(trigger)) 
		{
			triggerCollector.Remove(trigger);
		}

	}

	public int getCardValue(string cardName)
	{	
		string[] names = cardName.Split('_');
		// Takes the second underscore field, so Card_7_Heart yields 7.
		return int.Parse(names[1]);
	}
}
