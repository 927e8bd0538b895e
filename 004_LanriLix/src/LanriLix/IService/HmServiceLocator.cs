/*
 * A static registry keyed first by the exact type argument T and then by a string key, with one
 * current key per type. Register also makes its key current. Removing the current key leaves that
 * type with no current service until SetCurrentService picks one. A null key is treated as "", and
 * one lock serializes every call.
 */
using System;
using System.Collections.Generic;

namespace LanriLix.IService
{
    /// <summary>
    /// 서비스 등록소: 서비스 형식마다 키(도면 파일명)별 서비스와 현재 서비스를 가진다.
    /// 없는 키로 찾으면 현재 서비스를 준다.
    /// </summary>
    public static class HmServiceLocator
    {
        private static readonly Dictionary<Type, Dictionary<string, object>> services = new Dictionary<Type, Dictionary<string, object>>();
        private static readonly Dictionary<Type, string> currentKeys = new Dictionary<Type, string>();
        private static readonly object sync = new object();

        public static void Register<T>(T i_service, string i_key)
        {
            lock (sync)
            {
                if (!services.TryGetValue(typeof(T), out var byKey))
                    services[typeof(T)] = byKey = new Dictionary<string, object>();
                byKey[i_key ?? ""] = i_service;
                currentKeys[typeof(T)] = i_key ?? "";
            }
        }

        public static void RemoveService<T>(string i_key)
        {
            lock (sync)
            {
                if (services.TryGetValue(typeof(T), out var byKey))
                    byKey.Remove(i_key ?? "");
                if (currentKeys.TryGetValue(typeof(T), out var current) && current == (i_key ?? ""))
                    currentKeys.Remove(typeof(T));
            }
        }

        public static void SetCurrentService<T>(string i_key)
        {
            lock (sync)
            {
                // Unknown keys are ignored, so the current key only ever names a registered
                // service.
                if (services.TryGetValue(typeof(T), out var byKey) && byKey.ContainsKey(i_key ?? ""))
                    currentKeys[typeof(T)] = i_key ?? "";
            }
        }

        public static T GetService<T>(string i_key) where T : class
        {
            lock (sync)
            {
                if (!services.TryGetValue(typeof(T), out var byKey)) return null;
                if (byKey.TryGetValue(i_key ?? "", out var service)) return (T)service;
                // Lookup tries the exact key, then the current key, then returns null. For
                // example, after Register(a,"x") and Register(b,"y"), GetService("z") gives b;
                // after RemoveService("y") it gives null even though a is still registered.
                return currentKeys.TryGetValue(typeof(T), out var current) && byKey.TryGetValue(current, out service) ? (T)service : null;
            }
        }
    }
}
