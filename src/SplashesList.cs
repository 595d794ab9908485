/*
 * Wraps a list of Splash entries in a single object with a public, settable list property.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

public class SplashesList
{
	public List<Splash> splashes { get; set; }
}
