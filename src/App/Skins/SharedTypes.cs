/*
 * Types shared by several areas: the value-carrying event arguments and their handler
 * delegates, and the visual style of the controls.
 */
using System;

namespace App.Skins
{
	/// <summary>Carries the values an event reports: the profile, the file path, the display name and an item.</summary>
	public class ValueEventArgs : EventArgs
	{
		public DocumentProfile dpd;
		public string strFilePath;
		public string strDisplayName;
		public object Item;

		public ValueEventArgs()
		{
		}

		public ValueEventArgs(object item)
		{
			Item = item;
		}
	}

	public enum VisualStyle
	{
		Office2007Blue,
		Office2007Black,
		Office2007Silver,
		MediaPlayerBlue,
		MediaPlayerOrange,
		MediaPlayerPurple,
		Plain
	}

	public delegate void SelectionChangedHandler(object sender, ValueEventArgs e);
	public delegate void ItemActivatedHandler(object sender, ValueEventArgs e);
	public delegate void ViewChangedHandler(object sender, ValueEventArgs e);
	public delegate void ToolItemEventHandler(object sender, ref ValueEventArgs e);
}
