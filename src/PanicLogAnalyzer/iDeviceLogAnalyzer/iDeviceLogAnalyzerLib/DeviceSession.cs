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
	public iDeviceEventCallBack EventCallback;

	private bool subscribed;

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

	private iDeviceHandle deviceHandle;

	private LockdownClientHandle lockdownClient;

	private ServiceClientHandle serviceClient;

	private AfcClientHandle afcClient;

	private readonly string clientLabel = Module.av<string>(-1801723142);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public DeviceSession()
	{
		if (!IsLibraryLoaded())
		{
			LoadNativeLibraries();
			if (!IsLibraryLoaded())
			{
				throw CreateException(Module.ay<string>(-1829223777));
			}
		}
		deviceApi = GetDeviceApi(GetLibrary());
		lockdownApi = GetLockdownApi(GetLibrary());
		plistApi = GetPlistApi(GetLibrary());
		diagnosticsRelayApi = GetDiagnosticsRelayApi(GetLibrary());
		serviceApi = GetServiceApi(GetLibrary());
		afcApi = GetAfcApi(GetLibrary());
		subscribed = false;
		deviceClosed = true;
		serviceClosed = true;
		afcClosed = true;
		lockdownClosed = true;
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void SubscribeEvents()
	{
		iDeviceError iDeviceError = default(iDeviceError);
		if (deviceApi == null)
		{
			throw CreateException(Module.ay<string>(117943111));
		}
		if (!subscribed)
		{
			iDeviceError = SubscribeDeviceEvent(deviceApi, EventCallback, IntPtr.Zero);
			if (iDeviceError != 0)
			{
				throw CreateException(FormatMessage(Module.aw<string>(-1849096526), iDeviceError));
			}
			subscribed = true;
		}
		else
		{
			throw CreateException(Module.aw<string>(-926991640));
		}
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void UnsubscribeEvents()
	{
		iDeviceError iDeviceError = default(iDeviceError);
		if (deviceApi == null)
		{
			throw CreateException(Module.ay<string>(117943111));
		}
		if (subscribed)
		{
			iDeviceError = UnsubscribeDeviceEvent(deviceApi);
			if (iDeviceError != 0)
			{
				throw CreateException(FormatMessage(Module.ay<string>(1990794841), iDeviceError));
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
		int result = default(int);
		iDeviceError iDeviceError = default(iDeviceError);
		ReadOnlyCollection<string> collection = default(ReadOnlyCollection<string>);
		if (deviceApi == null)
		{
			throw CreateException(Module.ax<string>(2130926484));
		}
		iDeviceError = GetDeviceList(deviceApi, ref collection, ref result);
		if (iDeviceError != 0)
		{
			throw CreateException(FormatMessage(Module.ax<string>(-1169184002), iDeviceError));
		}
		return result;
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void OpenDevice(string udid)
	{
		iDeviceError iDeviceError = default(iDeviceError);
		if (deviceApi == null)
		{
			throw CreateException(Module.az<string>(2048291264));
		}
		iDeviceError = CreateDeviceHandle(deviceApi, ref deviceHandle, udid);
		if (iDeviceError != 0)
		{
			throw CreateException(FormatMessage(Module.av<string>(-1352341233), iDeviceError));
		}
		deviceClosed = false;
	}

	public void CloseDevice()
	{
		if (!deviceClosed)
		{
			iDeviceHandle iDeviceHandle = deviceHandle;
			if (iDeviceHandle != null)
			{
				DisposeHandle(iDeviceHandle);
			}
			deviceClosed = true;
		}
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public LockdownError OpenLockdownClient()
	{
		if (deviceHandle == null)
		{
			throw CreateException(Module.av<string>(1943650199));
		}
		if (lockdownApi == null)
		{
			throw CreateException(Module.ay<string>(-1931539291));
		}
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
		LockdownError lockdownError = default(LockdownError);
		PlistHandle plistHandle = default(PlistHandle);
		PlistHandle plistHandle2 = default(PlistHandle);
		string text = default(string);
		ulong number = default(ulong);
		PlistType plistType = default(PlistType);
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
		lockdownError = GetLockdownValue(lockdownApi, lockdownClient, null, null, ref plistHandle);
		if (lockdownError != 0)
		{
			throw CreateException(FormatMessage(Module.ax<string>(-1313596300), lockdownError));
		}
		if (GetNodeType(plistApi, plistHandle) != PlistType.Dict)
		{
			throw CreateException(Module.av<string>(55020703));
		}
		foreach (KeyValuePair<string, string> item in values.ToList())
		{
			plistHandle2 = GetDictItem(plistApi, plistHandle, item.Key);
			plistType = GetNodeType(plistApi, plistHandle2);
			if (plistType == PlistType.Uint)
			{
				number = 0uL;
				GetUintValue(plistApi, plistHandle2, ref number);
				values[item.Key] = number.ToString();
			}
			else
			{
				if (plistType != PlistType.String)
				{
					throw CreateException(Module.ay<string>(495419230));
				}
				GetStringValue(plistApi, plistHandle2, ref text);
				values[item.Key] = text;
			}
		}
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void ReadDiagnosticsInfo(ref Dictionary<string, string> values)
	{
		LockdownError lockdownError = default(LockdownError);
		LockdownServiceDescriptorHandle lockdownServiceDescriptorHandle = default(LockdownServiceDescriptorHandle);
		DiagnosticsRelayError diagnosticsRelayError = default(DiagnosticsRelayError);
		DiagnosticsRelayClientHandle diagnosticsRelayClientHandle = default(DiagnosticsRelayClientHandle);
		PlistHandle plistHandle = default(PlistHandle);
		PlistHandle plistHandle5 = default(PlistHandle);
		DiagnosticsRelayError diagnosticsRelayError2 = default(DiagnosticsRelayError);
		PlistHandle plistHandle2 = default(PlistHandle);
		PlistHandle plistHandle4 = default(PlistHandle);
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
		lockdownError = StartLockdownService(lockdownApi, lockdownClient, Module.aw<string>(1760772645), ref lockdownServiceDescriptorHandle);
		if (lockdownError != 0)
		{
			throw CreateException(FormatMessage(Module.aw<string>(1445215511), lockdownError));
		}
		diagnosticsRelayError = NewDiagnosticsRelayClient(diagnosticsRelayApi, deviceHandle, lockdownServiceDescriptorHandle, ref diagnosticsRelayClientHandle);
		if (lockdownServiceDescriptorHandle != null)
		{
			DisposeHandle(lockdownServiceDescriptorHandle);
		}
		if (diagnosticsRelayError != 0)
		{
			throw CreateException(FormatMessage(Module.aw<string>(-872329962), diagnosticsRelayError));
		}
		plistHandle = NewPlistArray(plistApi);
		foreach (KeyValuePair<string, string> item in values)
		{
			AppendArrayItem(plistApi, plistHandle, NewPlistString(plistApi, item.Key));
		}
		diagnosticsRelayError2 = QueryMobileGestalt(diagnosticsRelayApi, diagnosticsRelayClientHandle, plistHandle, ref plistHandle2);
		if (diagnosticsRelayClientHandle != null)
		{
			DisposeHandle(diagnosticsRelayClientHandle);
		}
		if (diagnosticsRelayError2 != 0)
		{
			throw CreateException(FormatMessage(Module.aw<string>(-108003643), diagnosticsRelayError2));
		}
		if (GetNodeType(plistApi, plistHandle2) != PlistType.Dict)
		{
			throw CreateException(Module.av<string>(1632331577));
		}
		plistHandle4 = GetDictItem(plistApi, plistHandle2, Module.aw<string>(-1054675045));
		if (GetNodeType(plistApi, plistHandle4) != PlistType.Dict)
		{
			throw CreateException(Module.av<string>(1146508924));
		}
		foreach (KeyValuePair<string, string> item2 in values.ToList())
		{
			plistHandle5 = GetDictItem(plistApi, plistHandle4, item2.Key);
			if (GetNodeType(plistApi, plistHandle5) != PlistType.String)
			{
				throw CreateException(Module.av<string>(-1759316808));
			}
			GetStringValue(plistApi, plistHandle5, ref text);
			values[item2.Key] = text;
		}
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void StartService()
	{
		LockdownError lockdownError = default(LockdownError);
		LockdownServiceDescriptorHandle lockdownServiceDescriptorHandle = default(LockdownServiceDescriptorHandle);
		ServiceError serviceError = default(ServiceError);
		if (serviceApi == null)
		{
			throw CreateException(Module.aw<string>(-192082662));
		}
		if (OpenLockdownClient() != 0)
		{
			throw CreateException(Module.aw<string>(1943117728));
		}
		if (lockdownClient == null)
		{
			throw CreateException(Module.av<string>(1119178366));
		}
		lockdownError = StartLockdownService(lockdownApi, lockdownClient, Module.aw<string>(-980975497), ref lockdownServiceDescriptorHandle);
		if (lockdownError != 0)
		{
			throw CreateException(FormatMessage(Module.aw<string>(-374427745), lockdownError));
		}
		serviceError = NewServiceClient(serviceApi, deviceHandle, lockdownServiceDescriptorHandle, ref serviceClient);
		if (lockdownServiceDescriptorHandle != null)
		{
			DisposeHandle(lockdownServiceDescriptorHandle);
		}
		if (serviceError != 0)
		{
			throw CreateException(FormatMessage(Module.ay<string>(547634361), serviceError));
		}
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
		if (!serviceClosed)
		{
			ServiceClientHandle serviceClientHandle = serviceClient;
			if (serviceClientHandle != null)
			{
				DisposeHandle(serviceClientHandle);
			}
			serviceClosed = true;
		}
	}

	public void CloseAfc()
	{
		if (!afcClosed)
		{
			AfcClientHandle afcClientHandle = afcClient;
			if (afcClientHandle != null)
			{
				DisposeHandle(afcClientHandle);
			}
			afcClosed = true;
		}
	}

	public void CloseLockdown()
	{
		if (!lockdownClosed)
		{
			LockdownClientHandle lockdownClientHandle = lockdownClient;
			if (lockdownClientHandle != null)
			{
				DisposeHandle(lockdownClientHandle);
			}
			lockdownClosed = true;
		}
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public ReadOnlyCollection<string> ListDirectory()
	{
		LockdownError lockdownError = default(LockdownError);
		LockdownServiceDescriptorHandle lockdownServiceDescriptorHandle = default(LockdownServiceDescriptorHandle);
		AfcError afcError = default(AfcError);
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
		lockdownError = StartLockdownService(lockdownApi, lockdownClient, Module.av<string>(-365620151), ref lockdownServiceDescriptorHandle);
		if (lockdownError != 0)
		{
			throw CreateException(FormatMessage(Module.av<string>(-1777537180), lockdownError));
		}
		afcError = NewAfcClient(afcApi, deviceHandle, lockdownServiceDescriptorHandle, ref afcClient);
		if (lockdownServiceDescriptorHandle != null)
		{
			DisposeHandle(lockdownServiceDescriptorHandle);
		}
		if (afcError != 0)
		{
			throw CreateException(FormatMessage(Module.ax<string>(-109986867), afcError));
		}
		afcClosed = false;
		afcError = ReadDirectory(afcApi, afcClient, Module.av<string>(83761758), ref entries);
		if (afcError != AfcError.Success)
		{
			throw CreateException(FormatMessage(Module.av<string>(1037186692), afcError));
		}
		if (entries != null)
		{
			return new ReadOnlyCollection<string>(entries.Where((string name) => name.ToLower().Contains(Module.az<string>(1186748326))).ToList());
		}
		return new ReadOnlyCollection<string>(new List<string>());
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public ReadOnlyCollection<string> GetFileInfo(string path)
	{
		AfcError afcError = default(AfcError);
		ReadOnlyCollection<string> info = default(ReadOnlyCollection<string>);
		if (afcApi == null)
		{
			throw CreateException(Module.av<string>(1064517250));
		}
		if (afcClient == null)
		{
			throw CreateException(Module.aw<string>(1687073097));
		}
		afcError = FetchFileInfo(afcApi, afcClient, path, ref info);
		if (afcError != 0)
		{
			throw CreateException(FormatMessage(Module.az<string>(-49441174), afcError));
		}
		return info;
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public byte[] ReadFile(string path, uint size)
	{
		ulong fileHandle = default(ulong);
		uint bytesRead = default(uint);
		byte[] result = default(byte[]);
		AfcError afcError = default(AfcError);
		AfcError afcError2 = default(AfcError);
		AfcError afcError3 = default(AfcError);
		AfcError afcError4 = default(AfcError);
		AfcError afcError5 = default(AfcError);
		if (afcApi == null)
		{
			throw CreateException(Module.ax<string>(537196928));
		}
		if (afcClient == null)
		{
			throw CreateException(Module.ay<string>(-1534691352));
		}
		fileHandle = 0uL;
		bytesRead = 0u;
		result = new byte[(int)size];
		afcError = OpenAfcFile(afcApi, afcClient, path, AfcFileMode.FopenRdonly, ref fileHandle);
		if (afcError != 0)
		{
			throw CreateException(FormatTwoArgs(Module.av<string>(-855997897), path, afcError));
		}
		afcError2 = LockAfcFile(afcApi, afcClient, fileHandle, AfcLockOp.LockEx);
		if (afcError2 != 0)
		{
			throw CreateException(FormatTwoArgs(Module.ay<string>(-495949973), path, afcError2));
		}
		afcError3 = ReadAfcFile(afcApi, afcClient, fileHandle, result, size, ref bytesRead);
		if (afcError3 != 0)
		{
			throw CreateException(FormatTwoArgs(Module.az<string>(-250206641), path, afcError3));
		}
		afcError4 = LockAfcFile(afcApi, afcClient, fileHandle, AfcLockOp.LockUn);
		if (afcError4 != 0)
		{
			throw CreateException(FormatTwoArgs(Module.az<string>(-1418688931), path, afcError4));
		}
		afcError5 = CloseAfcFile(afcApi, afcClient, fileHandle);
		if (afcError5 != 0)
		{
			throw CreateException(FormatTwoArgs(Module.ay<string>(491633649), path, afcError5));
		}
		if (bytesRead == result.Length)
		{
			return result;
		}
		throw CreateException(FormatThreeArgs(Module.az<string>(214517689), path, result.Length, bytesRead));
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void RemovePath(string path)
	{
		AfcError afcError = default(AfcError);
		if (afcApi == null)
		{
			throw CreateException(Module.aw<string>(242499478));
		}
		if (afcClient == null)
		{
			throw CreateException(Module.az<string>(927303277));
		}
		afcError = RemoveAfcPath(afcApi, afcClient, path);
		if (afcError != 0)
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

	internal static string FormatMessage(string format, object arg)
	{
		return string.Format(format, arg);
	}

	internal static iDeviceError UnsubscribeDeviceEvent(IiDeviceApi api)
	{
		return api.idevice_event_unsubscribe();
	}

	internal static iDeviceError GetDeviceList(IiDeviceApi api, ref ReadOnlyCollection<string> devices, ref int count)
	{
		return api.idevice_get_device_list(out devices, ref count);
	}

	internal static iDeviceError CreateDeviceHandle(IiDeviceApi api, ref iDeviceHandle device, string udid)
	{
		return api.idevice_new(out device, udid);
	}

	internal static void DisposeHandle(SafeHandle handle)
	{
		handle.Dispose();
	}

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

	internal static string FormatThreeArgs(string format, object arg0, object arg1, object arg2)
	{
		return string.Format(format, arg0, arg1, arg2);
	}

	internal static AfcError RemoveAfcPath(IAfcApi api, AfcClientHandle client, string path)
	{
		return api.afc_remove_path_and_contents(client, path);
	}
}
