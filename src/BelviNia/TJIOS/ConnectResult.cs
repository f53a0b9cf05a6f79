/*
 * Connection outcome with two values: SUCCESS is zero, FAIL is one.
 */
using UnityEngine;


namespace BelviNia.TJIOS
{
	public enum ConnectResult{
		SUCCESS = 0,
		FAIL	= 1
	}

}
