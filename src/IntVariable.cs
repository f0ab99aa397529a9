/*
 * An integer Variable asset, created from the Variable/Int asset menu.
 */
using UnityEngine;

[CreateAssetMenuAttribute(menuName = "Variable/Int")]
public class IntVariable : NumberVariable<int>
{

}
