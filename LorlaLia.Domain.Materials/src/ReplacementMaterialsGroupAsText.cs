/*
 * Collects sheet, edging and hardware materials that were not found into three separate sets, each
 * kept free of entries sharing both Name and UID. Identifiers add single lookups through the Add
 * methods, and AddMaterialsGroupAsTest merges another group into this one by re-adding its entries
 * through the same checks.
 */
namespace LorlaLia.Domain.Materials
{
	using System.Collections.Generic;
	using System.Linq;

	using LorlaLia.Domain.Materials.Interfaces;

	public class ReplacementMaterialsGroupAsText : IReplacementMaterialsGroupAsText
	{
		/// <summary>
		/// Duplicates are decided by the Name and UID checks in the Add methods, not only by each
		/// set's own equality.
		/// </summary>
		private readonly HashSet<MaterialLookup> _sheetMaterials;
		private readonly HashSet<MaterialLookup> _edgingMaterials;
		private readonly HashSet<MaterialLookup> _hardwareMaterials;

		public ReplacementMaterialsGroupAsText()
		{
			this._sheetMaterials = new HashSet<MaterialLookup>();
			this._edgingMaterials = new HashSet<MaterialLookup>();
			this._hardwareMaterials = new HashSet<MaterialLookup>();
		}

		public void AddMaterialsGroupAsTest(IReplacementMaterialsGroupAsText replacementMaterialsGroupAsText)
		{
			// A null group is ignored, leaving this group unchanged.
			if (replacementMaterialsGroupAsText == null)
			{
				return;
			}

			foreach (var edgingMaterial in replacementMaterialsGroupAsText.EdgingMaterials)
			{
				this.AddEdgingMaterial(edgingMaterial);
			}

			foreach (var hardwareMaterial in replacementMaterialsGroupAsText.HardwareMaterials)
			{
				this.AddHardwareMaterial(hardwareMaterial);
			}

			foreach (var sheetMaterial in replacementMaterialsGroupAsText.SheetMaterials)
			{
				this.AddSheetMaterial(sheetMaterial);
			}		
		}

		public void AddSheetMaterial(MaterialLookup material)
		{
			// Adding a lookup whose Name and UID match an existing entry does nothing, so ("Oak",
			// "7") added twice is stored once.
			if (!_sheetMaterials.Any(m => m.Name == material.Name && m.UID == material.UID))
			{
				this._sheetMaterials.Add(material);
			}
		}

		public void AddHardwareMaterial(MaterialLookup material)
		{
			if (_hardwareMaterials.Any(m => m.Name == material.Name && m.UID == material.UID))
			{
				return;
			}

			_hardwareMaterials.Add(material);
		}

		public void AddEdgingMaterial(MaterialLookup material)
		{
			if (_edgingMaterials.Any(m => m.Name == material.Name && m.UID == material.UID))
			{
				return;
			}

			_edgingMaterials.Add(material);
		}

		public IEnumerable<MaterialLookup> SheetMaterials
		{
			get
			{
				return this._sheetMaterials;
			}
		}

		public IEnumerable<MaterialLookup> EdgingMaterials
		{
			get
			{
				return this._edgingMaterials;
			}
		}

		public IEnumerable<MaterialLookup> HardwareMaterials
		{
			get
			{
				return this._hardwareMaterials;
			}
		}

		/// <summary>
		/// True when any of the three sets holds an entry.
		/// </summary>
		public bool HasMaterials
		{
			get
			{
				return this.EdgingMaterials.Any() || this.SheetMaterials.Any() || this.HardwareMaterials.Any();
			}
		}
	}
}
