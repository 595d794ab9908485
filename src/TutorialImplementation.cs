/*
 * Runs a tutorial as an ordered sequence of child objects, showing one step at a time. Awake
 * gathers and hides the children, and Launch starts from the first. Subclasses then call Next or
 * HideCurrent from their handlers. ObjButton_Clicked passes an overlay button's click on to the
 * world objects under the pointer.
 */
using UnityEngine;
using System.Collections.Generic;

public class TutorialImplementation : MonoBehaviour
{
	/// <summary>
	/// -1 means no step has been shown yet; once all steps are done, it equals the step count.
	/// </summary>
	protected int curTutorialIndex;
	private List<GameObject> tutorials; 
	
	protected virtual void Awake()
	{													
		tutorials = new List<GameObject>();		
		foreach (Transform child in this.transform)
		{			
			child.gameObject.SetActive(false);			
			tutorials.Add(child.gameObject);			
		}						
	}

	public virtual void Launch()
	{
		curTutorialIndex = -1;	
		Next();
	}	
	
	protected void HideCurrent()
	{
		if (curTutorialIndex != -1)
		{			
			tutorials[curTutorialIndex].SetActive(false);						
		}
	}
	
	protected void Next()
	{
		HideCurrent();
		++curTutorialIndex;				
		if(tutorials.Count > curTutorialIndex)
		{	
			GameGUIManager.I.UIBlockerSetActive(true);				
			tutorials[curTutorialIndex].SetActive(true);				
		}
		else 
		{	
			GameGUIManager.I.UIBlockerSetActive(false);
		}		
	}			
		
	protected void ObjButton_Clicked(tk2dUIItem button)
	{
		button.gameObject.SetActive(false);			

		//BuildingArea/House click simluation		
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);				
		RaycastHit[] hits = Physics.RaycastAll(ray);		
		for(int i = 0; i < hits.Length; i++)
		{
			RaycastHit hit = hits[i];		
			tk2dUIItem item = hit.transform.GetComponent<tk2dUIItem>();			
			if (item != null)			
			{
				item.SimulateClick();
			}	
		}
	}
}
