/*
 * Wraps the libimobiledevice bindings to work with one connected iOS device. The constructor makes
 * sure the native libraries are loaded and caches each API facade. The instance then holds the
 * device, lockdown, service and AFC handles, with a closed flag for each. Callers must keep an
 * order: OpenDevice first, then OpenLockdownClient (StartService opens lockdown itself); after
 * that ReadLockdownValues, ReadDiagnosticsInfo, StartService and ListDirectory can start device
 * services. GetFileInfo, ReadFile and RemovePath use the AFC client that ListDirectory stores.
 * Every failing native call becomes a plain Exception whose message is formatted with the returned
 * error code.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.InteropServices;
using iMobileDevice;
using iMobileDevice.iDevice;
using iMobileDevice.Lockdown;
using iMobileDevice.DiagnosticsRelay;
using iMobileDevice.Plist;
using iMobileDevice.Service;
using iMobileDevice.Afc;

internal class DeviceSession
{
	/// <summary>
	/// Must be assigned before SubscribeEvents, which passes it to the native subscribe call with a
	/// zero user-data pointer; keeping it in a field keeps the delegate reachable for as long as
	/// the session object is.
	/// </summary>
	public iDeviceEventCallBack EventCallback;

	/// <summary>
	/// Tracks subscription state so SubscribeEvents and UnsubscribeEvents can each throw when
	/// called in the wrong state.
	/// </summary>
	private bool subscribed;

	/// <summary>
	/// The four closed flags start true and become false only after the matching handle opens
	/// successfully, so each Close method disposes a handle at most once per open and does nothing
	/// before any open.
	/// </summary>
	private bool deviceClosed;

	private bool lockdownClosed;

	private bool serviceClosed;

	private bool afcClosed;

	private readonly IiDeviceApi deviceApi;

	private readonly ILockdownApi lockdownApi;

	private readonly IDiagnosticsRelayApi diagnosticsRelayApi;

	private readonly IPlistApi plistApi;

	private readonly IServiceApi serviceApi;

	private readonly IAfcApi afcApi;

	/// <summary>
	/// The four handles below are filled through the out parameters of the native calls and stay
	/// null until their open succeeds.
	/// </summary>
	private iDeviceHandle deviceHandle;

	private LockdownClientHandle lockdownClient;

	private ServiceClientHandle serviceClient;

	private AfcClientHandle afcClient;

	/// <summary>
	/// Passed as the label of the lockdown handshake in OpenLockdownClient.
	/// </summary>
	private readonly string clientLabel = Module.av<string>(-1801723142);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public DeviceSession()
	{
		// Loading is attempted only when the libraries are not found yet; the second check turns a
		// failed load into an exception before any API facade is read.
		if (!IsLibraryLoaded())
		{
			LoadNativeLibraries();
			if (!IsLibraryLoaded())
			{
				throw CreateException(Module.ay<string>(-1829223777));
			}
		}
		// Each GetLibrary call returns the shared LibiMobileDevice.Instance, so all six facades
		// come from the same library object.
		deviceApi = GetDeviceApi(GetLibrary());
		lockdownApi = GetLockdownApi(GetLibrary());
		plistApi = GetPlistApi(GetLibrary());
		diagnosticsRelayApi = GetDiagnosticsRelayApi(GetLibrary());
		serviceApi = GetServiceApi(GetLibrary());
		afcApi = GetAfcApi(GetLibrary());
		// Nothing is open yet.
		subscribed = false;
		deviceClosed = true;
		serviceClosed = true;
		afcClosed = true;
		lockdownClosed = true;
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void SubscribeEvents()
	{
		if (deviceApi == null)
		{
			throw CreateException(Module.ay<string>(117943111));
		}
		if (!subscribed)
		{
			// The flag is set only after the native call succeeds, so a failed subscription leaves
			// the session able to try again.
			iDeviceError error = SubscribeDeviceEvent(deviceApi, EventCallback, IntPtr.Zero);
			if (error != iDeviceError.Success)
			{
				throw CreateException(FormatMessage(Module.aw<string>(-1849096526), error));
			}
			subscribed = true;
		}
		else
		{
			// A second subscription without an unsubscribe in between throws instead of being
			// ignored.
			throw CreateException(Module.aw<string>(-926991640));
		}
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void UnsubscribeEvents()
	{
		if (deviceApi == null)
		{
			throw CreateException(Module.ay<string>(117943111));
		}
		if (subscribed)
		{
			// Mirrors SubscribeEvents: the flag is cleared only on success, and unsubscribing when
			// not subscribed throws.
			iDeviceError error = UnsubscribeDeviceEvent(deviceApi);
			if (error != iDeviceError.Success)
			{
				throw CreateException(FormatMessage(Module.ay<string>(1990794841), error));
			}
			subscribed = false;
		}
		else
		{
			throw CreateException(Module.ay<string>(-35530160));
		}
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public int GetDeviceCount()
	{
		// Only the count is returned; the UDID list filled alongside it is discarded.
		int result = default(int);
		ReadOnlyCollection<string> collection = default(ReadOnlyCollection<string>);
		if (deviceApi == null)
		{
			throw CreateException(Module.ax<string>(2130926484));
		}
		iDeviceError error = GetDeviceList(deviceApi, ref collection, ref result);
		if (error != iDeviceError.Success)
		{
			throw CreateException(FormatMessage(Module.ax<string>(-1169184002), error));
		}
		return result;
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void OpenDevice(string udid)
	{
		if (deviceApi == null)
		{
			throw CreateException(Module.az<string>(2048291264));
		}
		// The native handle is written through the ref parameter; deviceClosed changes only when
		// the call succeeds.
		iDeviceError error = CreateDeviceHandle(deviceApi, ref deviceHandle, udid);
		if (error != iDeviceError.Success)
		{
			throw CreateException(FormatMessage(Module.av<string>(-1352341233), error));
		}
		deviceClosed = false;
	}

	public void CloseDevice()
	{
		// Repeated calls are harmless because the flag is checked first and then set.
		if (!deviceClosed)
		{
			if (deviceHandle != null)
			{
				DisposeHandle(deviceHandle);
			}
			deviceClosed = true;
		}
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public LockdownError OpenLockdownClient()
	{
		// Requires OpenDevice to have run. Unlike most methods here, a lockdown failure is
		// returned as an error code rather than thrown, so the caller decides how to react;
		// StartService turns a non-success result into an exception.
		if (deviceHandle == null)
		{
			throw CreateException(Module.av<string>(1943650199));
		}
		if (lockdownApi == null)
		{
			throw CreateException(Module.ay<string>(-1931539291));
		}
		// Performs the lockdown handshake using clientLabel and stores the client in
		// lockdownClient.
		LockdownError lockdownError = NewLockdownClient(lockdownApi, deviceHandle, ref lockdownClient, clientLabel);
		if (lockdownError == LockdownError.Success)
		{
			lockdownClosed = false;
		}
		return lockdownError;
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void ReadLockdownValues(ref Dictionary<string, string> values)
	{
		PlistHandle plistHandle = default(PlistHandle);
		string text = default(string);
		if (lockdownApi == null)
		{
			throw CreateException(Module.aw<string>(359803412));
		}
		if (lockdownClient == null)
		{
			throw CreateException(Module.ay<string>(-277847454));
		}
		if (plistApi == null)
		{
			throw CreateException(Module.ax<string>(-2030314698));
		}
		// Null domain and key request the whole lockdown value dictionary in one call, so every
		// requested key is looked up locally afterwards.
		LockdownError lockdownError = GetLockdownValue(lockdownApi, lockdownClient, null, null, ref plistHandle);
		if (lockdownError != LockdownError.Success)
		{
			throw CreateException(FormatMessage(Module.ax<string>(-1313596300), lockdownError));
		}
		if (GetNodeType(plistApi, plistHandle) != PlistType.Dict)
		{
			throw CreateException(Module.av<string>(55020703));
		}
		// The pairs are copied with ToList first so the loop does not enumerate the dictionary it
		// writes to.
		foreach (KeyValuePair<string, string> item in values.ToList())
		{
			PlistHandle node = GetDictItem(plistApi, plistHandle, item.Key);
			PlistType plistType = GetNodeType(plistApi, node);
			// Unsigned integers are rendered with ToString and strings are copied as-is; any other
			// node type throws and stops the loop, leaving earlier keys already updated.
			if (plistType == PlistType.Uint)
			{
				ulong number = 0;
				GetUintValue(plistApi, node, ref number);
				values[item.Key] = number.ToString();
			}
			else
			{
				if (plistType != PlistType.String)
				{
					throw CreateException(Module.ay<string>(495419230));
				}
				GetStringValue(plistApi, node, ref text);
				values[item.Key] = text;
			}
		}
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void ReadDiagnosticsInfo(ref Dictionary<string, string> values)
	{
		LockdownServiceDescriptorHandle lockdownServiceDescriptorHandle = default(LockdownServiceDescriptorHandle);
		DiagnosticsRelayClientHandle diagnosticsRelayClientHandle = default(DiagnosticsRelayClientHandle);
		PlistHandle response = default(PlistHandle);
		string text = default(string);
		if (lockdownApi == null)
		{
			throw CreateException(Module.ay<string>(-1931539291));
		}
		if (diagnosticsRelayApi == null)
		{
			throw CreateException(Module.az<string>(-1881255610));
		}
		if (plistApi == null)
		{
			throw CreateException(Module.ay<string>(-1530905771));
		}
		if (lockdownClient == null)
		{
			throw CreateException(Module.aw<string>(-720080041));
		}
		if (deviceHandle == null)
		{
			throw CreateException(Module.ay<string>(309102648));
		}
		// Needs an open lockdown client; the service name comes from an encoded string.
		LockdownError lockdownError = StartLockdownService(lockdownApi, lockdownClient, Module.aw<string>(1760772645), ref lockdownServiceDescriptorHandle);
		if (lockdownError != LockdownError.Success)
		{
			throw CreateException(FormatMessage(Module.aw<string>(1445215511), lockdownError));
		}
		DiagnosticsRelayError diagnosticsRelayError = NewDiagnosticsRelayClient(diagnosticsRelayApi, deviceHandle, lockdownServiceDescriptorHandle, ref diagnosticsRelayClientHandle);
		// The descriptor is disposed before the error check, so it is released whether or not the
		// relay client was created.
		if (lockdownServiceDescriptorHandle != null)
		{
			DisposeHandle(lockdownServiceDescriptorHandle);
		}
		if (diagnosticsRelayError != DiagnosticsRelayError.Success)
		{
			throw CreateException(FormatMessage(Module.aw<string>(-872329962), diagnosticsRelayError));
		}
		// Builds a plist array of the requested keys in the dictionary's enumeration order; values
		// is only read here, so no copy is needed.
		PlistHandle keys = NewPlistArray(plistApi);
		foreach (KeyValuePair<string, string> item in values)
		{
			AppendArrayItem(plistApi, keys, NewPlistString(plistApi, item.Key));
		}
		DiagnosticsRelayError queryError = QueryMobileGestalt(diagnosticsRelayApi, diagnosticsRelayClientHandle, keys, ref response);
		// The relay client is disposed before the query result is checked, so it is released on
		// both success and failure.
		if (diagnosticsRelayClientHandle != null)
		{
			DisposeHandle(diagnosticsRelayClientHandle);
		}
		if (queryError != DiagnosticsRelayError.Success)
		{
			throw CreateException(FormatMessage(Module.aw<string>(-108003643), queryError));
		}
		// The reply must be a dictionary, and the answers sit in a nested dictionary under a fixed
		// key that is checked the same way.
		if (GetNodeType(plistApi, response) != PlistType.Dict)
		{
			throw CreateException(Module.av<string>(1632331577));
		}
		PlistHandle gestalt = GetDictItem(plistApi, response, Module.aw<string>(-1054675045));
		if (GetNodeType(plistApi, gestalt) != PlistType.Dict)
		{
			throw CreateException(Module.av<string>(1146508924));
		}
		foreach (KeyValuePair<string, string> item in values.ToList())
		{
			PlistHandle node = GetDictItem(plistApi, gestalt, item.Key);
			// Only string answers are accepted here, unlike ReadLockdownValues, which also
			// converts unsigned integers.
			if (GetNodeType(plistApi, node) != PlistType.String)
			{
				throw CreateException(Module.av<string>(-1759316808));
			}
			GetStringValue(plistApi, node, ref text);
			values[item.Key] = text;
		}
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void StartService()
	{
		LockdownServiceDescriptorHandle lockdownServiceDescriptorHandle = default(LockdownServiceDescriptorHandle);
		if (serviceApi == null)
		{
			throw CreateException(Module.aw<string>(-192082662));
		}
		// OpenLockdownClient already throws when no device is open, so reaching the next lines
		// implies deviceHandle is set.
		if (OpenLockdownClient() != LockdownError.Success)
		{
			throw CreateException(Module.aw<string>(1943117728));
		}
		if (lockdownClient == null)
		{
			throw CreateException(Module.av<string>(1119178366));
		}
		LockdownError lockdownError = StartLockdownService(lockdownApi, lockdownClient, Module.aw<string>(-980975497), ref lockdownServiceDescriptorHandle);
		if (lockdownError != LockdownError.Success)
		{
			throw CreateException(FormatMessage(Module.aw<string>(-374427745), lockdownError));
		}
		ServiceError serviceError = NewServiceClient(serviceApi, deviceHandle, lockdownServiceDescriptorHandle, ref serviceClient);
		// The descriptor is disposed right after the service client is built, before the error
		// check, as in the other service starts.
		if (lockdownServiceDescriptorHandle != null)
		{
			DisposeHandle(lockdownServiceDescriptorHandle);
		}
		if (serviceError != ServiceError.Success)
		{
			throw CreateException(FormatMessage(Module.ay<string>(547634361), serviceError));
		}
		// Only now can CloseService release the client.
		serviceClosed = false;
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public ServiceError ReceiveServiceData(out byte[] buffer, uint timeout)
	{
		if (serviceApi == null)
		{
			throw CreateException(Module.ax<string>(1687152220));
		}
		if (serviceClient == null)
		{
			throw CreateException(Module.ay<string>(361317779));
		}
		buffer = new byte[4];
		uint received = 0u;
		return ReceiveWithTimeout(serviceApi, serviceClient, buffer, (uint)buffer.Length, ref received, timeout);
	}

	public void CloseService()
	{
		// Same once-only pattern as CloseDevice; CloseAfc and CloseLockdown below follow it too.
		if (!serviceClosed)
		{
			if (serviceClient != null)
			{
				DisposeHandle(serviceClient);
			}
			serviceClosed = true;
		}
	}

	public void CloseAfc()
	{
		if (!afcClosed)
		{
			if (afcClient != null)
			{
				DisposeHandle(afcClient);
			}
			afcClosed = true;
		}
	}

	public void CloseLockdown()
	{
		if (!lockdownClosed)
		{
			if (lockdownClient != null)
			{
				DisposeHandle(lockdownClient);
			}
			lockdownClosed = true;
		}
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public ReadOnlyCollection<string> ListDirectory()
	{
		LockdownServiceDescriptorHandle lockdownServiceDescriptorHandle = default(LockdownServiceDescriptorHandle);
		ReadOnlyCollection<string> entries = default(ReadOnlyCollection<string>);
		if (lockdownApi == null)
		{
			throw CreateException(Module.ax<string>(258909702));
		}
		if (afcApi == null)
		{
			throw CreateException(Module.av<string>(1064517250));
		}
		if (lockdownClient == null)
		{
			throw CreateException(Module.ax<string>(-35109172));
		}
		if (deviceHandle == null)
		{
			throw CreateException(Module.ay<string>(309102648));
		}
		LockdownError lockdownError = StartLockdownService(lockdownApi, lockdownClient, Module.av<string>(-365620151), ref lockdownServiceDescriptorHandle);
		if (lockdownError != LockdownError.Success)
		{
			throw CreateException(FormatMessage(Module.av<string>(-1777537180), lockdownError));
		}
		// The descriptor is disposed before the AFC error is checked, so it is released on both
		// paths.
		AfcError afcError = NewAfcClient(afcApi, deviceHandle, lockdownServiceDescriptorHandle, ref afcClient);
		if (lockdownServiceDescriptorHandle != null)
		{
			DisposeHandle(lockdownServiceDescriptorHandle);
		}
		if (afcError != AfcError.Success)
		{
			throw CreateException(FormatMessage(Module.ax<string>(-109986867), afcError));
		}
		// Marked open before the directory read, so CloseAfc still releases the client if that
		// read throws.
		afcClosed = false;
		afcError = ReadDirectory(afcApi, afcClient, Module.av<string>(83761758), ref entries);
		if (afcError != AfcError.Success)
		{
			throw CreateException(FormatMessage(Module.av<string>(1037186692), afcError));
		}
		// Names are lower-cased before matching, so "A.IPS" and "a.ips" match the same way; a null
		// listing yields an empty collection, never null.
		if (entries != null)
		{
			return new ReadOnlyCollection<string>(entries.Where(name => name.ToLower().Contains(Module.az<string>(1186748326))).ToList());
		}
		return new ReadOnlyCollection<string>(new List<string>());
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public ReadOnlyCollection<string> GetFileInfo(string path)
	{
		ReadOnlyCollection<string> info = default(ReadOnlyCollection<string>);
		if (afcApi == null)
		{
			throw CreateException(Module.av<string>(1064517250));
		}
		if (afcClient == null)
		{
			throw CreateException(Module.aw<string>(1687073097));
		}
		AfcError afcError = FetchFileInfo(afcApi, afcClient, path, ref info);
		if (afcError != AfcError.Success)
		{
			throw CreateException(FormatMessage(Module.az<string>(-49441174), afcError));
		}
		return info;
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public byte[] ReadFile(string path, uint size)
	{
		if (afcApi == null)
		{
			throw CreateException(Module.ax<string>(537196928));
		}
		if (afcClient == null)
		{
			throw CreateException(Module.ay<string>(-1534691352));
		}
		ulong fileHandle = 0;
		uint bytesRead = 0;
		byte[] result = new byte[size];
		AfcError openError = OpenAfcFile(afcApi, afcClient, path, AfcFileMode.FopenRdonly, ref fileHandle);
		if (openError != AfcError.Success)
		{
			throw CreateException(FormatTwoArgs(Module.av<string>(-855997897), path, openError));
		}
		// The exclusive lock is held across the read and released before closing.
		AfcError lockError = LockAfcFile(afcApi, afcClient, fileHandle, AfcLockOp.LockEx);
		if (lockError != AfcError.Success)
		{
			throw CreateException(FormatTwoArgs(Module.ay<string>(-495949973), path, lockError));
		}
		// Only one read call is made, with no loop for partial reads, so any shortfall surfaces in
		// the length check below.
		AfcError readError = ReadAfcFile(afcApi, afcClient, fileHandle, result, size, ref bytesRead);
		if (readError != AfcError.Success)
		{
			throw CreateException(FormatTwoArgs(Module.az<string>(-250206641), path, readError));
		}
		AfcError unlockError = LockAfcFile(afcApi, afcClient, fileHandle, AfcLockOp.LockUn);
		if (unlockError != AfcError.Success)
		{
			throw CreateException(FormatTwoArgs(Module.az<string>(-1418688931), path, unlockError));
		}
		AfcError closeError = CloseAfcFile(afcApi, afcClient, fileHandle);
		if (closeError != AfcError.Success)
		{
			throw CreateException(FormatTwoArgs(Module.ay<string>(491633649), path, closeError));
		}
		// Only a read that exactly fills the buffer counts as success.
		if (bytesRead == result.Length)
		{
			return result;
		}
		throw CreateException(FormatThreeArgs(Module.az<string>(214517689), path, result.Length, bytesRead));
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void RemovePath(string path)
	{
		if (afcApi == null)
		{
			throw CreateException(Module.aw<string>(242499478));
		}
		if (afcClient == null)
		{
			throw CreateException(Module.az<string>(927303277));
		}
		AfcError afcError = RemoveAfcPath(afcApi, afcClient, path);
		if (afcError != AfcError.Success)
		{
			throw CreateException(FormatTwoArgs(Module.av<string>(-1608998739), path, afcError));
		}
	}

	internal static bool IsLibraryLoaded()
	{
		return NativeLibraries.LibraryFound;
	}

	internal static void LoadNativeLibraries()
	{
		NativeLibraries.Load();
	}

	/// <summary>
	/// Every failure in this class surfaces as a plain System.Exception, so callers can tell causes
	/// apart only by message.
	/// </summary>
	internal static Exception CreateException(string message)
	{
		return new Exception(message);
	}

	internal static ILibiMobileDevice GetLibrary()
	{
		return LibiMobileDevice.Instance;
	}

	internal static IiDeviceApi GetDeviceApi(ILibiMobileDevice library)
	{
		return library.iDevice;
	}

	internal static ILockdownApi GetLockdownApi(ILibiMobileDevice library)
	{
		return library.Lockdown;
	}

	internal static IPlistApi GetPlistApi(ILibiMobileDevice library)
	{
		return library.Plist;
	}

	internal static IDiagnosticsRelayApi GetDiagnosticsRelayApi(ILibiMobileDevice library)
	{
		return library.DiagnosticsRelay;
	}

	internal static IServiceApi GetServiceApi(ILibiMobileDevice library)
	{
		return library.Service;
	}

	internal static IAfcApi GetAfcApi(ILibiMobileDevice library)
	{
		return library.Afc;
	}

	internal static iDeviceError SubscribeDeviceEvent(IiDeviceApi api, iDeviceEventCallBack callback, IntPtr userData)
	{
		return api.idevice_event_subscribe(callback, userData);
	}

	/// <summary>
	/// string.Format renders an enum argument by its name, so "{0}" with LockdownError.Success
	/// gives "Success".
	/// </summary>
	internal static string FormatMessage(string format, object arg)
	{
		return string.Format(format, arg);
	}

	internal static iDeviceError UnsubscribeDeviceEvent(IiDeviceApi api)
	{
		return api.idevice_event_unsubscribe();
	}

	/// <summary>
	/// Adapts the library's out parameter to the ref parameter the callers pass.
	/// </summary>
	internal static iDeviceError GetDeviceList(IiDeviceApi api, ref ReadOnlyCollection<string> devices, ref int count)
	{
		return api.idevice_get_device_list(out devices, ref count);
	}

	internal static iDeviceError CreateDeviceHandle(IiDeviceApi api, ref iDeviceHandle device, string udid)
	{
		return api.idevice_new(out device, udid);
	}

	/// <summary>
	/// Disposing a SafeHandle releases its native resource, and a second Dispose on the same handle
	/// does nothing.
	/// </summary>
	internal static void DisposeHandle(SafeHandle handle)
	{
		handle.Dispose();
	}

	/// <summary>
	/// Creates the client and performs the lockdown handshake in the same call.
	/// </summary>
	internal static LockdownError NewLockdownClient(ILockdownApi api, iDeviceHandle device, ref LockdownClientHandle client, string label)
	{
		return api.lockdownd_client_new_with_handshake(device, out client, label);
	}

	internal static LockdownError GetLockdownValue(ILockdownApi api, LockdownClientHandle client, string domain, string key, ref PlistHandle value)
	{
		return api.lockdownd_get_value(client, domain, key, out value);
	}

	internal static PlistType GetNodeType(IPlistApi api, PlistHandle node)
	{
		return api.plist_get_node_type(node);
	}

	internal static PlistHandle GetDictItem(IPlistApi api, PlistHandle node, string key)
	{
		return api.plist_dict_get_item(node, key);
	}

	internal static void GetStringValue(IPlistApi api, PlistHandle node, ref string value)
	{
		api.plist_get_string_val(node, out value);
	}

	internal static void GetUintValue(IPlistApi api, PlistHandle node, ref ulong value)
	{
		api.plist_get_uint_val(node, ref value);
	}

	internal static LockdownError StartLockdownService(ILockdownApi api, LockdownClientHandle client, string identifier, ref LockdownServiceDescriptorHandle service)
	{
		return api.lockdownd_start_service(client, identifier, out service);
	}

	internal static DiagnosticsRelayError NewDiagnosticsRelayClient(IDiagnosticsRelayApi api, iDeviceHandle device, LockdownServiceDescriptorHandle service, ref DiagnosticsRelayClientHandle client)
	{
		return api.diagnostics_relay_client_new(device, service, out client);
	}

	internal static PlistHandle NewPlistArray(IPlistApi api)
	{
		return api.plist_new_array();
	}

	internal static PlistHandle NewPlistString(IPlistApi api, string value)
	{
		return api.plist_new_string(value);
	}

	internal static void AppendArrayItem(IPlistApi api, PlistHandle array, PlistHandle item)
	{
		api.plist_array_append_item(array, item);
	}

	internal static DiagnosticsRelayError QueryMobileGestalt(IDiagnosticsRelayApi api, DiagnosticsRelayClientHandle client, PlistHandle keys, ref PlistHandle result)
	{
		return api.diagnostics_relay_query_mobilegestalt(client, keys, ref result);
	}

	internal static ServiceError NewServiceClient(IServiceApi api, iDeviceHandle device, LockdownServiceDescriptorHandle service, ref ServiceClientHandle client)
	{
		return api.service_client_new(device, service, out client);
	}

	internal static ServiceError ReceiveWithTimeout(IServiceApi api, ServiceClientHandle client, byte[] data, uint size, ref uint received, uint timeout)
	{
		return api.service_receive_with_timeout(client, data, size, ref received, timeout);
	}

	internal static AfcError NewAfcClient(IAfcApi api, iDeviceHandle device, LockdownServiceDescriptorHandle service, ref AfcClientHandle client)
	{
		return api.afc_client_new(device, service, out client);
	}

	internal static AfcError ReadDirectory(IAfcApi api, AfcClientHandle client, string path, ref ReadOnlyCollection<string> entries)
	{
		return api.afc_read_directory(client, path, out entries);
	}

	internal static AfcError FetchFileInfo(IAfcApi api, AfcClientHandle client, string path, ref ReadOnlyCollection<string> info)
	{
		return api.afc_get_file_info(client, path, out info);
	}

	internal static AfcError OpenAfcFile(IAfcApi api, AfcClientHandle client, string path, AfcFileMode mode, ref ulong handle)
	{
		return api.afc_file_open(client, path, mode, ref handle);
	}

	/// <summary>
	/// The format's {0} receives the path and {1} the error code, in the order the AFC file methods
	/// pass them.
	/// </summary>
	internal static string FormatTwoArgs(string format, object arg0, object arg1)
	{
		return string.Format(format, arg0, arg1);
	}

	internal static AfcError LockAfcFile(IAfcApi api, AfcClientHandle client, ulong handle, AfcLockOp operation)
	{
		return api.afc_file_lock(client, handle, operation);
	}

	internal static AfcError ReadAfcFile(IAfcApi api, AfcClientHandle client, ulong handle, byte[] data, uint length, ref uint bytesRead)
	{
		return api.afc_file_read(client, handle, data, length, ref bytesRead);
	}

	internal static AfcError CloseAfcFile(IAfcApi api, AfcClientHandle client, ulong handle)
	{
		return api.afc_file_close(client, handle);
	}

	/// <summary>
	/// In ReadFile's length check, {0} is the path, {1} the expected length and {2} the bytes
	/// actually read.
	/// </summary>
	internal static string FormatThreeArgs(string format, object arg0, object arg1, object arg2)
	{
		return string.Format(format, arg0, arg1, arg2);
	}

	internal static AfcError RemoveAfcPath(IAfcApi api, AfcClientHandle client, string path)
	{
		return api.afc_remove_path_and_contents(client, path);
	}
}
