/*
 * Captures a FoxXGridControl's layout as a plain dictionary, restores it, and tells whether two
 * captured layouts match. Save serializes the grid's Xceed user settings to XML bytes under
 * "UserSettings". Next to these it stores the auto-fit flag and, for table views only, the column
 * stretch mode. Load reverses each step on the same keys. Equality deserializes both byte blobs
 * and re-serializes them before a byte-for-byte comparison, so every layout passes through the
 * same XmlSerializer for SettingsRepository in both directions.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using Xceed.Wpf.DataGrid;
using Xceed.Wpf.DataGrid.Settings;
using Xceed.Wpf.DataGrid.Views;
using VeltaLor.Infrastructure.Controls.Grid;

namespace VeltaLor.Infrastructure.Persistence.Helpers
{
    public static class XceedGridHelper
    {
        /// <summary>
        /// Returns null for a null grid. Otherwise it returns a Dictionary&lt;string, object&gt;
        /// typed as object, holding two entries, or three when the view is a TableView. Callers
        /// hand it back unchanged to LoadXceedGridSettings or XceedGridSettingsEquals.
        /// </summary>
        public static object SaveXceedGridSettings(this FoxXGridControl grid)
        {
            Dictionary<string, object> saveSettings = null;

            if (grid == null)
            {
                return null;
            }

            saveSettings = new Dictionary<string, object>();

            // Save UserSettings. This can be used to store column widths, column's index, group by expressions, groups' expansion states and sorting order
            saveSettings.Add("UserSettings", GetLayoutAsBytes(grid));

            // Save grid's auto fit mode.
            saveSettings.Add("InAutoFitMode", grid.InAutoFitMode);

            if (grid.View is TableView)
                // Save the column stretch mode
                saveSettings.Add("ColumnStretchMode", (grid.View as TableView).ColumnStretchMode);

            return saveSettings;
        }

        /// <summary>
        /// Does nothing for a null grid or null state. It also does nothing when the state is not
        /// the dictionary built by SaveXceedGridSettings, because the as-cast then yields null.
        /// </summary>
        public static void LoadXceedGridSettings(this FoxXGridControl grid, object gridState)
        {
            Dictionary<string, object> dicSettings = null;

            if (grid == null || gridState == null)
            {
                return;
            }

            dicSettings = gridState as Dictionary<string, object>;

            if (dicSettings != null)
            {
                // Expects the UserSettings entry to hold the byte array from GetLayoutAsBytes; the
                // casts below likewise expect a bool and a ColumnStretchMode, as
                // SaveXceedGridSettings writes them.
                LoadLayoutAsBytes(grid, (byte[])dicSettings["UserSettings"]);

                grid.InAutoFitMode = (bool)dicSettings["InAutoFitMode"]; // Load auto fit mode settings

                // The stretch mode is read only for a TableView, matching the save side, which
                // writes it only for that view.
                if (grid.View is TableView)
                    (grid.View as TableView).ColumnStretchMode = (ColumnStretchMode)dicSettings["ColumnStretchMode"]; // Load the column stretch mode
            }
        }

        /// <summary>
        /// Compares two grid settings
        /// </summary>
        /// <param name="set1">grid setting 1</param>
        /// <param name="set2">grid setting 2</param>
        /// <returns>Boolean</returns>
        public static bool XceedGridSettingsEquals(this object set1, object set2)
        {
            // Any argument that is not a settings dictionary, including null, makes the result
            // false rather than throwing.
            var settings1 = set1 as Dictionary<string, object>;
            var settings2 = set2 as Dictionary<string, object>;

            if (settings1 == null || settings2 == null)
                return false;

            // Differing entry counts mean one side has a stretch mode and the other does not
            // (three entries against two), so such layouts never compare equal.
            if (settings1.Count != settings2.Count)
                return false;

            // The user-settings blobs are compared through CompareSettingsEquality, the other two
            // values by plain value equality.
            if (!CompareSettingsEquality(settings1["UserSettings"] as byte[], settings2["UserSettings"] as byte[])
                || (bool)settings1["InAutoFitMode"] != (bool)settings2["InAutoFitMode"]
                || (settings1.ContainsKey("ColumnStretchMode") && (ColumnStretchMode)settings1["ColumnStretchMode"] != (ColumnStretchMode)settings2["ColumnStretchMode"]))
                return false;

            return true;
        }

        /// <summary>
        /// Save grid's user settings layout as bytes
        /// </summary>
        /// <param name="grid">the grid we want to save</param>
        /// <returns>grid layout as bytes</returns>
        public static byte[] GetLayoutAsBytes(FoxXGridControl grid)
        {
            if (grid == null)
                return null;

            // SaveUserSettings fills this repository with every UserSettings category before it is
            // serialized.
            var settings = new SettingsRepository();
            // Note that an InvalidOperationException is generated by the SaveUserSettings 
            // method if no visible column has its width set to Auto.
            // In such case the Exception simply needs to be ignored by the developer
            try
            {
                grid.SaveUserSettings(settings, UserSettings.All);
            }
            catch (InvalidOperationException ex)
            {
            }

            // Save settings as bytes
            var memoryStream = new MemoryStream();
            // The repository is written as XML into memory. The whole stream is then copied out by
            // taking its Length, rewinding to position zero and reading that many bytes.
            var serializer = new XmlSerializer(typeof(SettingsRepository));
            serializer.Serialize(memoryStream, settings);

            var bytes = new byte[memoryStream.Length];
            memoryStream.Position = 0;
            memoryStream.Read(bytes, 0, bytes.Length);
            return bytes;
        }


        /// <summary>
        /// Load grid's user settings layout
        /// </summary>
        /// <param name="grid">the grid</param>
        /// <param name="layout">the grid layout that we want to restore</param>
        public static void LoadLayoutAsBytes(FoxXGridControl grid, byte[] layout)
        {
            // A null grid or layout leaves the grid untouched. Otherwise the bytes must be XML
            // produced by GetLayoutAsBytes, since GetSetting deserializes them as a
            // SettingsRepository.
            if (grid == null || layout == null)
                return;

            var settings = GetSetting(layout);

            // restore the layout
            if (settings != null)
            {
                // Runs only when deserialization produced a repository; the group-by header status
                // call below runs whether or not it did.
                grid.LoadUserSettings(settings, UserSettings.All);
            }

            // checks the group by header status
            grid.SetGroupByHeaderStatus();
        }

        /// <summary>
        /// Compares two grid settings
        /// </summary>
        /// <param name="set1">grid setting 1</param>
        /// <param name="set2">grid setting 2</param>
        /// <returns>Boolean</returns>
        public static bool CompareSettingsEquality(byte[] set1, byte[] set2)
        {
            // Both arrays must be non-null, since GetSetting wraps each in a MemoryStream; each is
            // parsed back into a repository before comparison.
            var setting1 = GetSetting(set1);
            var setting2 = GetSetting(set2);

            return CompareXceedSettings(setting1, setting2);
        }

        /// <summary>
        /// Parses layout bytes from GetLayoutAsBytes back into a SettingsRepository; malformed XML
        /// surfaces as the serializer's exception rather than as a null result.
        /// </summary>
        private static SettingsRepository GetSetting(byte[] layout)
        {
            MemoryStream memoryStream = new MemoryStream(layout);
            var serializer = new XmlSerializer(typeof(SettingsRepository));

            return serializer.Deserialize(memoryStream) as SettingsRepository;
        }

        /// <summary>
        /// Compares two grid settings
        /// </summary>
        /// <param name="s1">s1 setting</param>
        /// <param name="s2">s2 setting</param>
        /// <returns>Boolean</returns>
        private static bool CompareXceedSettings(SettingsRepository s1, SettingsRepository s2)
        {
            // Two repositories are equal only when they serialize to identical bytes. For example,
            // layouts that differ in a single column width produce different XML, and the
            // comparison returns false at the first mismatching byte.
            if (s1 == null || s2 == null)
                return false;

            var memoryStream = new MemoryStream();
            var serializer = new XmlSerializer(typeof(SettingsRepository));
            serializer.Serialize(memoryStream, s1);

            var bytes1 = new byte[memoryStream.Length];
            memoryStream.Position = 0;
            memoryStream.Read(bytes1, 0, bytes1.Length);



            var memoryStream2 = new MemoryStream();
            serializer.Serialize(memoryStream2, s2);

            var bytes2 = new byte[memoryStream2.Length];
            memoryStream2.Position = 0;
            memoryStream2.Read(bytes2, 0, bytes2.Length);

            // A length mismatch settles inequality before the byte loop, which would otherwise
            // index past the end of the shorter array.
            if (bytes1.Length != bytes2.Length)
                return false;

            for (int i = 0; i < bytes1.Length; i++)
            {
                if (bytes1[i] != bytes2[i])
                    return false;
            }

            return true;
        }
    }
}
