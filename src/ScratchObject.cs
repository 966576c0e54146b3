/*
 * Holds the prize objects under one scratch spot and keeps one of them as the active item, chosen
 * either by equality with a given item or at random from the rest.
 */
using UnityEngine;
using System.Linq;
 
 
public class ScratchObject : MonoBehaviour
{
	public ScratchItem[] scratchItems;
    public ParticleSystem revealParticles;

	private ScratchItem currentActiveItem;


	public SCRATCH_TYPE getActiveItemType()
	{
		return currentActiveItem.getType();
	}

    /// <summary>
    /// activates an item tied to the ScratchButton that was pressed
    /// </summary>
    public ScratchItem activateItemOfType(ScratchItem itemToChoose)
	{
		for(int i=0; i < scratchItems.Length; i++)
		{
            // Uses ScratchItem.Equals, so a match means the same type and id; the earlier active
            // item is not hidden, and if nothing matches, the previous item, possibly null, is
            // returned.
            if (scratchItems[i].Equals(itemToChoose))
			{	
				currentActiveItem = scratchItems[i];
				currentActiveItem.gameObject.SetActive(true);
				break;
			}

		}
		return currentActiveItem;
	}

    public ScratchItem activateRandomItem(ScratchItem[] itemsUnavailable)
    {
		ScratchItem[] availableItems = scratchItems;		
		for (int i =0; i<itemsUnavailable.Length; i++)
		{
			// Filters with the != operator rather than Equals, so exclusion is by object; at least
			// one item must remain, or the index below is out of range.
			availableItems = availableItems.Where(val => val != itemsUnavailable[i]).ToArray();
		}


		if(currentActiveItem!=null){
			
			currentActiveItem.gameObject.SetActive(false);	
			currentActiveItem = null;
		}

        
        // With int bounds, Range excludes the upper value, so the index runs from 0 to Length - 1.
        int randomItem = Random.Range(0, availableItems.Length);
		currentActiveItem = availableItems[randomItem];
		currentActiveItem.gameObject.SetActive(true);
		return currentActiveItem;
    }

    private void revealObject()
    {
        revealParticles.Play();
    }
}
