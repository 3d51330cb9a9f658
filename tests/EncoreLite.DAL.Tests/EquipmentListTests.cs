/*
 * Tests the mask, humidifier and accessory lists in the same pattern. Each test adds an item,
 * replaces it by GUID and reads it back. It then checks that an unknown GUID returns an empty item
 * and a null argument throws, and finally sorts the list. Masks sort by description, while
 * humidifiers and accessories sort by SortOrder. Each update gives the item a description or order
 * that must put it first after the sort.
 */
using System;
using System.Linq;
using EncoreLite.DataContainers.ListManagement;
using Xunit;

namespace EncoreLite.DAL.Tests
{
    public class EquipmentListTests
    {
        [Fact]
        public void MaskListAddsUpdatesGetsAndSortsByDescription()
        {
            var maskList = MaskList.Factory();
            var mask = new MaskData { Description = "zz mask" };

            maskList.AddMask(mask);
            // Adding a mask with an empty GUID is expected to assign a new GUID to the object that
            // was passed in.
            Assert.NotEqual(Guid.Empty, mask.EquipmentGuid);
            // "000 mask" sorts before descriptions starting with letters, so this mask should lead
            // after Sort.
            maskList.UpdateMask(new MaskData { EquipmentGuid = mask.EquipmentGuid, Description = "000 mask" });
            Assert.Equal("000 mask", maskList.GetMask(mask.EquipmentGuid).Description);
            // An unknown GUID is expected to give an empty MaskData with a null description rather
            // than null.
            Assert.Null(maskList.GetMask(Guid.NewGuid()).Description);
            Assert.Throws<ArgumentNullException>(() => maskList.UpdateMask(null));

            maskList.Sort();
            Assert.Equal(mask.EquipmentGuid, maskList.First().EquipmentGuid);
            // Comparing with an ascending copy of the descriptions checks that the whole list is
            // in order, not only its first item.
            Assert.Equal(maskList.Select(m => m.Description).OrderBy(d => d), maskList.Select(m => m.Description));
        }

        [Fact]
        public void HumidifierListAddsUpdatesGetsAndSortsBySortOrder()
        {
            var humidifierList = HumidifierList.Factory();
            // SortOrder 1000 would place the humidifier near the end. The update to -1 should move
            // it to the front.
            var humidifier = new HumidifierData { Description = "added", SortOrder = 1000 };

            humidifierList.AddHumidifier(humidifier);
            Assert.NotEqual(Guid.Empty, humidifier.EquipmentGuid);
            humidifierList.UpdateHumidifier(new HumidifierData { EquipmentGuid = humidifier.EquipmentGuid, Description = "updated", SortOrder = -1 });
            Assert.Equal("updated", humidifierList.GetHumidifier(humidifier.EquipmentGuid).Description);
            Assert.Null(humidifierList.GetHumidifier(Guid.NewGuid()).Description);
            // The null check here is on add, while the mask and accessory tests check it on
            // update.
            Assert.Throws<ArgumentNullException>(() => humidifierList.AddHumidifier(null));

            humidifierList.Sort();
            Assert.Equal(humidifier.EquipmentGuid, humidifierList.First().EquipmentGuid);
            Assert.Equal(humidifierList.Select(h => h.SortOrder).OrderBy(s => s), humidifierList.Select(h => h.SortOrder));
        }

        [Fact]
        public void AccessoryListAddsUpdatesGetsAndSortsBySortOrder()
        {
            var accessoryList = AccessoryList.Factory();
            var accessory = new AccessoryData { EquipmentGuid = Guid.NewGuid(), Description = "added", SortOrder = 1000 };
            Guid presetGuid = accessory.EquipmentGuid;

            accessoryList.AddAccessory(accessory);
            // A GUID that is already set is expected to be kept rather than replaced.
            Assert.Equal(presetGuid, accessory.EquipmentGuid);
            accessoryList.UpdateAccessory(new AccessoryData { EquipmentGuid = presetGuid, Description = "updated", SortOrder = -1 });
            Assert.Equal("updated", accessoryList.GetAccessory(presetGuid).Description);
            Assert.Null(accessoryList.GetAccessory(Guid.NewGuid()).Description);
            Assert.Throws<ArgumentNullException>(() => accessoryList.UpdateAccessory(null));

            accessoryList.Sort();
            Assert.Equal(presetGuid, accessoryList.First().EquipmentGuid);
            // The sort is expected to be ascending by SortOrder across the whole list, so -1 comes
            // first.
            Assert.Equal(accessoryList.Select(a => a.SortOrder).OrderBy(s => s), accessoryList.Select(a => a.SortOrder));
        }
    }
}
