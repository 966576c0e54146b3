/*
 * Tags a scratch card prize object with a type and an id; two items are equal when both values
 * match, and the hash is built from the same two values.
 */
using UnityEngine;

public class ScratchItem : MonoBehaviour {

	public SCRATCH_TYPE type;
    public string id;



    public SCRATCH_TYPE getType()
	{
		return type;
	}

    public string getId()
    {
        return id;
    }

    public override bool Equals(object obj)
    {
        if (obj == null)
        {
            return false;
        }
        ScratchItem item = (ScratchItem)obj;
        return type == item.type && id == item.id;
    }

    public override int GetHashCode()
    {
        return type.GetHashCode() ^ id.GetHashCode();
    }
}
