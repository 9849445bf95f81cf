using System;
using Java.Lang;

namespace bramevan.DroidPCL.Beans
{
	/// <summary>
	/// This class wraps an object inside a Java Object in order to make it behave as an object
	/// on the Android side of Xamarin
	/// </summary>
	/// <typeparam name="T"></typeparam>
    public class JavaObject<T> : Java.Lang.Object
	{
		public T Value { get; private set;}
		public JavaObject(T obj){
			Value = obj;
		}
	}
}
