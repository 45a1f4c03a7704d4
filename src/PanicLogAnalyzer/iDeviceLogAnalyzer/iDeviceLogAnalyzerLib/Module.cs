/*
 * Keeps the library's fixed texts in one table keyed by int ids: error messages with string.Format
 * placeholders, lockdown service names and a few path and file-name texts. Callers fetch a text
 * through one of the five generic accessors, which all do the same lookup. Several ids map to
 * identical text, so a message can be changed under one id without changing the others. The table
 * is built once, when the class is first used, and is never changed afterwards.
 */
using System.Collections.Generic;

internal static class Module
{
	/// <summary>
	/// The ids carry no meaning that can be read here, and no id is derived from its text. A caller
	/// must pass an id that is present in the table exactly.
	/// </summary>
	private static readonly Dictionary<int, string> strings = new()
	{
		{ -1801723142, "iDeviceLogAnalyzer" },
		{ -1829223777, "The libimobiledevice libraries could not be loaded." },
		{ 117943111, "The iDevice API is not available." },
		{ -1849096526, "Subscribing to device events failed: {0}" },
		{ -926991640, "Device events are already subscribed." },
		{ 1990794841, "Unsubscribing from device events failed: {0}" },
		{ -35530160, "Device events are not subscribed." },
		{ 2130926484, "The iDevice API is not available." },
		{ -1169184002, "Getting the device list failed: {0}" },
		{ 2048291264, "The iDevice API is not available." },
		{ -1352341233, "Opening the device failed: {0}" },
		{ 1943650199, "No device is open." },
		{ -1931539291, "The lockdown API is not available." },
		{ 359803412, "The lockdown API is not available." },
		{ -277847454, "The lockdown client is not open." },
		{ -2030314698, "The plist API is not available." },
		{ -1313596300, "Reading the lockdown values failed: {0}" },
		{ 55020703, "The lockdown values are not a dictionary." },
		{ 495419230, "A lockdown value is neither a string nor an integer." },
		{ -1881255610, "The diagnostics relay API is not available." },
		{ -1530905771, "The plist API is not available." },
		{ -720080041, "The lockdown client is not open." },
		{ 309102648, "No device is open." },
		{ 1760772645, "com.apple.mobile.diagnostics_relay" },
		{ 1445215511, "Starting the diagnostics relay service failed: {0}" },
		{ -872329962, "Opening the diagnostics relay client failed: {0}" },
		{ -108003643, "Querying MobileGestalt failed: {0}" },
		{ 1632331577, "The diagnostics answer is not a dictionary." },
		{ -1054675045, "MobileGestalt" },
		{ 1146508924, "The MobileGestalt answer is not a dictionary." },
		{ -1759316808, "A MobileGestalt value is not a string." },
		{ -192082662, "The service API is not available." },
		{ 1943117728, "Opening the lockdown client failed." },
		{ 1119178366, "The lockdown client is not open." },
		{ -980975497, "com.apple.crashreportmover" },
		{ -374427745, "Starting the crash report mover failed: {0}" },
		{ 547634361, "Opening the service client failed: {0}" },
		{ 1687152220, "The service API is not available." },
		{ 361317779, "The service client is not open." },
		{ 258909702, "The lockdown API is not available." },
		{ 1064517250, "The AFC API is not available." },
		{ -35109172, "The lockdown client is not open." },
		{ -365620151, "com.apple.crashreportcopymobile" },
		{ -1777537180, "Starting the crash report copy service failed: {0}" },
		{ -109986867, "Opening the AFC client failed: {0}" },
		{ 83761758, "/" },
		{ 1037186692, "Reading the crash report directory failed: {0}" },
		{ 1186748326, "panic-full" },
		{ 1687073097, "The AFC client is not open." },
		{ -49441174, "Getting the file info failed: {0}" },
		{ 537196928, "The AFC API is not available." },
		{ -1534691352, "The AFC client is not open." },
		{ -855997897, "Opening {0} failed: {1}" },
		{ -495949973, "Locking {0} failed: {1}" },
		{ -250206641, "Reading {0} failed: {1}" },
		{ -1418688931, "Unlocking {0} failed: {1}" },
		{ 491633649, "Closing {0} failed: {1}" },
		{ 214517689, "Reading {0} gave {2} of {1} bytes." },
		{ 242499478, "The AFC API is not available." },
		{ 927303277, "The AFC client is not open." },
		{ -1608998739, "Removing {0} failed: {1}" },
	};

	/// <summary>
	/// Looks the id up and casts the string through object, so T must be string or a type that
	/// string converts to by reference, such as object. For example, av&lt;string&gt;(83761758)
	/// gives "/". An id missing from the table throws KeyNotFoundException, and av&lt;int&gt;
	/// throws InvalidCastException.
	/// </summary>
	internal static T av<T>(int id) => (T)(object)strings[id];

	/// <summary>
	/// The body is the same as av's, and so are its results and exceptions; the same holds for ax,
	/// ay and az.
	/// </summary>
	internal static T aw<T>(int id) => (T)(object)strings[id];

	internal static T ax<T>(int id) => (T)(object)strings[id];

	internal static T ay<T>(int id) => (T)(object)strings[id];

	internal static T az<T>(int id) => (T)(object)strings[id];
}
