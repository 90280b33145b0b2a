/*
 * A PropertyAttribute with no members of its own, used only as a marker on fields.
 */
using UnityEngine;

public class ShowOnlyAttribute : PropertyAttribute
{
}
