/*
 * Builds, at run time with Reflection.Emit, a public int-backed enum type whose members are the
 * given strings.
 */
using System;
using System.Reflection;
using System.Reflection.Emit;

namespace PubSentinelUI.Helpers {
    public class EnumCreator {
        /// <summary>
        /// Creates a type from array of enum input strings.
        /// </summary>
        public static Type Create(string[] enumValues) {
            //查找和创建程序集
            AppDomain domain = AppDomain.CurrentDomain;
            // define a dynamic assembly
            var assemblyName = new AssemblyName("PropertiesEnums");
            // A new dynamic assembly is defined in the current AppDomain on every call, and each
            // one is named PropertiesEnums, so repeated calls yield separate types with the same
            // full name.
            AssemblyBuilder tempAssemblyBuilder = domain.DefineDynamicAssembly(assemblyName, AssemblyBuilderAccess.RunAndSave);

            //按照程序集名称查找和创建程序模块
            ModuleBuilder tempModuleBuilder = tempAssemblyBuilder.DefineDynamicModule(assemblyName.Name, assemblyName.Name + ".dll");

            //查找和创建动态类型
            EnumBuilder tempEnumBuilder = tempModuleBuilder.DefineEnum("EnumeratedTypes.PropertiesEnums", TypeAttributes.Public, typeof(int));

            //定义新的类型成员并设置属性
            int value = 0;
            // Blank entries are skipped without using up a number, so {"A", "", "B"} gives A = 0
            // and B = 1.
            foreach (string val in enumValues) {
                if (!string.IsNullOrWhiteSpace(val))
                    tempEnumBuilder.DefineLiteral(val, value++);
            }

            //创建动态类型
            return tempEnumBuilder.CreateType();
        }
    }
}
