/*
 * Holds one tracking module's configuration as a Unity asset: the endpoint, the caps for the
 * normal and important event queues, the worker rates and the names of the event types to persist.
 * GetSettingsNameByService maps a service name to the settings asset name. PopulateTypesList scans
 * every loaded assembly for Thrift TBase types and then keeps those whose names appear in
 * ImportantEventTypeNames, so that name list must be filled before it runs.
 */
using System;
using Core.Commons.Modularity;
using Core.Logging;
using UnityEngine;
using System.Collections.Generic;
using System.Reflection;
using System.Linq;
using DependencyManager = Core.Commons.Modularity.DependencyManager;


namespace Core.Tracking
{
	public class TrackingModuleSettings : ScriptableObject
	{
		public static ICoreLogger _logger = CoreLoggerFactory.GetLogger<TrackingModuleSettings>();

		private const string DEFAULT_HOST_URI = "https://tracking.example/atlas";
		private const int DEFAULT_QUEUE_LENGTH = 200;
		private const int DEFAULT_WORKER_RATE_IDLE = 1;
		private const int DEFAULT_WORKER_RATE_BUSY = 60;

		private const string SETTINGS_SUFFIX = "Settings";
		private const string DEFAULT_NAME = "DefaultTracking";

		[Tooltip("The name of the Module")]
		[SerializeField]
		public string Name = null;

		[Tooltip("Tracking events will be sent to this URI")]
		[SerializeField]
		public string EndpointURI = DEFAULT_HOST_URI;

		[Tooltip("Maximum number of non essential events the tracking queue will hold")]
		[SerializeField]
		public int QueueSize = DEFAULT_QUEUE_LENGTH;

		[Tooltip("Maximum number of important events the tracking queue will hold")]
		[SerializeField]
		public int ImportantQueueSize = DEFAULT_QUEUE_LENGTH;

		[Tooltip("Worker thread idle rate")]
		[SerializeField]
		public int WorkerRateIdle = DEFAULT_WORKER_RATE_IDLE;

		[Tooltip("Worker thread busy rate")]
		[SerializeField]
		public int WorkerRateBusy = DEFAULT_WORKER_RATE_BUSY;

		[Tooltip("List of events to persist")]
		[SerializeField]
		public List<string> ImportantEventTypeNames = new List<string>();
		/// <summary>
		/// Built only by PopulateTypesList from the serialized name list, and rebuilt on each call.
		/// </summary>
		public List<Type> ImportantEventTypes = new List<Type>();
		public List<Type> AllTheTypes = new List<Type>();

		public static string GetSettingsNameByService(string serviceName = "")
		{
			string settingsName = DEFAULT_NAME + SETTINGS_SUFFIX;
			// A null or empty name, or the default tracking name, gives "DefaultTrackingSettings";
			// any other name such as "Chat" gives "ChatSettings".
			if (String.IsNullOrEmpty(serviceName) || serviceName.Equals(DependencyManager.DefaultNames.TRACKING.ToString()))
			{
				// This is the default, leave it
			}
			else
			{
				settingsName = serviceName + SETTINGS_SUFFIX;
			}
			return settingsName;
		}

		public void PopulateTypesList()
		{
			// Clearing first lets repeated calls rebuild both lists without adding duplicates.
			AllTheTypes.Clear();
			ImportantEventTypes.Clear();

			Assembly[] assemblies = AppDomain.CurrentDomain.GetAssemblies();
			foreach (Assembly assembly in assemblies)
			{
				try
				{
					// If any type in an assembly fails to load, the whole assembly is logged and
					// skipped, so none of its TBase types are listed.
					Type[] types = assembly.GetTypes();
					foreach (Type type in types)
					{
						if (type.GetInterfaces().Contains(typeof(Thrift.Protocol.TBase)))
						{
							AllTheTypes.Add(type);
						}
					}
				}
				catch (ReflectionTypeLoadException exception)
				{
					_logger.Error("TrackingModuleSettings :: ReflectionTypeLoadException :: " + exception);
				}
			}

			int allTheTypesCount = AllTheTypes.Count;
			for (int i = 0; i < allTheTypesCount; i++)
			{
				// Matching uses the simple, case-sensitive type name, so same-named types in
				// different namespaces all count as important.
				if (ImportantEventTypeNames.Contains(AllTheTypes[i].Name))
				{
					ImportantEventTypes.Add(AllTheTypes[i]);
				}
			}
		}
	}
}
