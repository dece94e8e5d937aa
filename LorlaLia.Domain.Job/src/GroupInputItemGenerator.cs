/*
 * Builds group items through the input-item plugin whose unique key is "GroupInputItem", then sets
 * the caller's name, notes, quantity, UID and parent on the new item.
 */
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.InputItems.Interfaces;

namespace LorlaLia.Domain.Job
{
	public class GroupInputItemGenerator : IGroupInputItemGenerator
	{
		private readonly IAvailableInputItemPlugins _inputItemPlugins;

		public GroupInputItemGenerator(IAvailableInputItemPlugins inputItemPlugins)
		{
			_inputItemPlugins = inputItemPlugins;
		}

		public IGroupInputItem CreateGroup(string name, string uid = null, int quantity = 1, string notes = "", IDisplayItem parent = null)
		{
			var details = _inputItemPlugins.GetJobInputItemDetailsMatchingUniqueKey("GroupInputItem");
			// The cast throws InvalidCastException if that factory returns something other than an
			// IGroupInputItem.
			var groupItem = (IGroupInputItem)details.JobInputItemFactory.Create();
			groupItem.Name = name;
			groupItem.Notes = notes;
			// A null uid keeps the UID the factory gave the new item.
			groupItem.UID = uid ?? groupItem.UID;
			groupItem.Quantity = quantity;
			// The parent defaults to null.
			groupItem.SetParent(parent);

			return groupItem;
		}
	}
}
