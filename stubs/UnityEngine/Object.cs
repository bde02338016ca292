// Stand-in of the Unity engine (an engine is not rebuilt here): objects, components, scripts and transforms,
// only the members that the game's scripts, the example and the tests call.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		string nombre;
		internal bool destruido;

		public virtual string name { get { return nombre; } set { nombre = value; } }

		public static void Destroy(Object obj) { Motor.Destruir(obj); }

		// El objeto entero sobrevive a la carga de escenas
		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject go = obj as GameObject ?? ((Component)obj).gameObject;
			// Given a child, this stub marks the root of its hierarchy persistent, unlike Unity,
			// which applies DontDestroyOnLoad only to root objects and warns otherwise.
			go.transform.Raiz().gameObject.persistente = true;
		}

		public static T Instantiate<T>(T original) where T : Object { return Motor.Instanciar(original); }

		internal Object Clonar() { return (Object)MemberwiseClone(); }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> componentes = new List<Component>();
		internal bool persistente, prefab;
		bool activo = true;

		public Transform transform { get; private set; }

		public GameObject(string name, params Type[] components) : this(name, components, true) { }

		internal GameObject(string nombre, Type[] tipos, bool registrar)
		{
			name = nombre;
			Type tipoTransform = typeof(Transform);
			foreach (Type t in tipos)
				if (typeof(Transform).IsAssignableFrom(t)) tipoTransform = t;
			transform = (Transform)Activator.CreateInstance(tipoTransform);
			transform.gameObject = this;
			componentes.Add(transform);
			foreach (Type t in tipos)
				if (!typeof(Transform).IsAssignableFrom(t)) Agregar((Component)Activator.CreateInstance(t));
			if (registrar) Motor.Registrar(this);
		}

		public bool activeSelf { get { return activo; } }

		public bool activeInHierarchy
		{
			get { return activo && !destruido && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (activo == value) return;
			activo = value;
			// This stub prints a line each time the active state changes; Unity logs nothing here.
			Motor.Imprimir((value ? "shown: " : "hidden: ") + name, this);
		}

		public T GetComponent<T>()
		{
			foreach (Component c in componentes)
				if (c is T t && !c.destruido) return t;
			return default(T);
		}

		public T AddComponent<T>() where T : Component, new() { return (T)Agregar(new T()); }

		internal Component Agregar(Component c)
		{
			c.gameObject = this;
			componentes.Add(c);
			return c;
		}

		// Llama al metodo de ese nombre en cada script del objeto
		public void SendMessage(string methodName)
		{
			foreach (Component c in componentes.ToArray()) Motor.Llamar(c, methodName);
		}
	}

	public class Component : Object
	{
		internal bool despierto, iniciado;

		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
	}

	public class MonoBehaviour : Component
	{
		public Coroutine StartCoroutine(IEnumerator routine) { return Motor.IniciarRutina(this, routine); }

		public static void print(object message) { Debug.Log(message); }
	}

	public sealed class Coroutine { }

	public class WaitForSeconds
	{
		internal readonly float segundos;
		public WaitForSeconds(float seconds) { segundos = seconds; }
	}

	public class Transform : Component
	{
		Transform padre;
		internal readonly List<Transform> hijos = new List<Transform>();

		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;

		public Transform parent { get { return padre; } }

		// Posicion en el mundo: la del padre mas la local (sin rotacion ni escala)
		public Vector3 position
		{
			get { return padre == null ? localPosition : padre.position + localPosition; }
			set { localPosition = padre == null ? value : value - padre.position; }
		}

		public void SetParent(Transform parent, bool worldPositionStays)
		{
			Vector3 mundo = position;
			if (padre != null) padre.hijos.Remove(this);
			padre = parent;
			if (padre != null) padre.hijos.Add(this);
			if (worldPositionStays) position = mundo;
		}

		internal Transform Raiz() { return padre == null ? this : padre.Raiz(); }
	}

	public class RectTransform : Transform { }
}
