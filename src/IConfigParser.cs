/*
 * Base for table loaders: a subclass implements Loading and calls CreateAndSetValue once per XML
 * element to build a row object. CreateAndSetValue creates T with its parameterless constructor,
 * walks its public fields and hands each non-empty matching attribute to ParsePropertyValue, which
 * converts the text to the field's type.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;
using System.Reflection;
using System;

/// <summary>
/// Base for table loaders. CreateAndSetValue copies XML attributes onto public fields of T, matched
/// by exact field name.
/// </summary>
public abstract class IConfigParser
{
    public abstract Dictionary<int, T> Loading<T>(string tablename);

    protected T CreateAndSetValue<T>(XmlElement node)
    {
        T t = System.Activator.CreateInstance<T>();
        FieldInfo[] fields = typeof(T).GetFields();
        for (int i = 0; i < fields.Length; i++)
        {
            string propertyName = fields[i].Name;
            if (string.IsNullOrEmpty(propertyName))
                continue;
            string propertyValue = node.GetAttribute(propertyName);
            // A missing or empty attribute leaves the field at its default, e.g. an absent unlock
            // attribute stays 0.
            if (string.IsNullOrEmpty(propertyValue))
            {
                continue;
            }
            try
            {
                this.ParsePropertyValue(t, fields[i], propertyValue);
            }
            catch (Exception)
            {
                Console.WriteLine("报错");
                // A parse failure is rethrown after printing, so one bad attribute aborts the
                // whole load.
                throw;
            }
        }
        return t;
    }

    private void ParsePropertyValue<T>(T obj, FieldInfo fieldInfo, string valueStr)
    {
        // Enum fields accept a member name or numeric text. Field types not listed below keep the
        // raw string, which SetValue can store only in string or object fields.
        object value = valueStr;
        if (fieldInfo.FieldType.IsEnum)
        {
            value = Enum.Parse(fieldInfo.FieldType, valueStr);
        }
        else if (fieldInfo.FieldType == typeof(int))
        {
            value = int.Parse(valueStr);
        }
        else if (fieldInfo.FieldType == typeof(byte))
        {
            value = byte.Parse(valueStr);
        }
        else if (fieldInfo.FieldType == typeof(bool))
        {
            value = bool.Parse(valueStr);
        }
        else if (fieldInfo.FieldType == typeof(double))
        {
            value = double.Parse(valueStr);
        }
        else if (fieldInfo.FieldType == typeof(float))
        {
            value = float.Parse(valueStr);
        }
        else if (fieldInfo.FieldType == typeof(uint))
        {
            value = uint.Parse(valueStr);
        }
        else if (fieldInfo.FieldType == typeof(ulong))
        {
            value = ulong.Parse(valueStr);
        }
        if (value == null)
            return;
        fieldInfo.SetValue(obj, value);
    }
}
