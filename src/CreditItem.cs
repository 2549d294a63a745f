/*
 * Serializable credits entry: one role and the names listed under it.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class CreditItem
{
	public string Role;
	public List<string> Names;
}
