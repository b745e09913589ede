/*
 * Holds a product's price, set to 100 by the constructor, plus an ingredient count and an array of
 * ingredient IDs.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class ProductManager : MonoBehaviour
{
	public int price;
	
	public int totalIngredients;
	
	public int[] ingredientsIDs;
	
	public ProductManager()
	{
		price = 100;
	}
	
	public virtual void Main()
	{
	}
}
