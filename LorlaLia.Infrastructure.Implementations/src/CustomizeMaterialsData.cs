/*
 * Mutable pair of material type and action strings, used as the payload of TrackCustomizeMaterials
 * events.
 */
using System;

namespace LorlaLia.Infrastructure.Implementations
{
public class CustomizeMaterialsData
{
	String materialType;
	String action;

	/// <summary>
	/// Assigns through the properties, so null values are stored as given.
	/// </summary>
	public CustomizeMaterialsData(String type, String action)
	{
		this.MaterialType = type;
		this.Action = action;
	}

	public String MaterialType
	{
		get
		{
			return materialType;
		}
		set
		{
			materialType = value;
		}
	}

	public String Action
	{
		get
		{
			return action;
		}
		set
		{
			action = value;
		}
	}
}
}
