using System;
using System.Reflection;

namespace SELTARIX.Mobile.Tests
{
    /// <summary>Reaching into the forms as a user's taps do.</summary>
    internal static class Formularios
    {
        /// <summary>A private field of o, declared on its class or a base class.</summary>
        internal static T Campo<T>(object o, string nombre)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(nombre, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (f != null) { return (T)f.GetValue(o); }
            }
            throw new MissingFieldException(nombre);
        }

        /// <summary>A tap on an image button (ButtonBase or a letter key), as its picture box raises it.</summary>
        internal static void Pulsar(object boton)
        {
            for (Type t = boton.GetType(); ; t = t.BaseType)
            {
                MethodInfo m = t.GetMethod("clicked", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (m != null) { m.Invoke(boton, null); return; }
            }
        }
    }
}
