using System;
using System.Collections.Generic;

using System.CodeDom.Compiler;                  // типы OCL
using Microsoft.CSharp;                         // для csc
using System.Collections;                       // Hashtable
using System.Reflection;

namespace GraphMath
{
    /// <summary>
    /// Carries the text of one compiler error.
    /// </summary>
    public class CompileErrorException : Exception
    {
        public CompileErrorException(CompilerError error)
            : base(error.ToString())
        {
        }
    }
    public class OnFlyCompiler
    {

        private OnFlyCompiler()
        {

        }

        /// <summary>
        /// скомпилировать исходный код C# в памяти
        /// </summary>
        /// <param name="fullSource">полный исходный код</param>
        /// <param name="referencedAssemblies">ссылки на необходимые сборки</param>
        /// <returns>Возвращает структуру CompilerResults, содержащую информацию о процессе компиляции</returns>
        private static CompilerResults DoCompile(string fullSource, params string[] referencedAssemblies)
        {
            CompilerParameters parameters = new CompilerParameters();
            // Nothing is written to an output path; the assembly is loaded in the current
            // AppDomain and stays loaded until that domain ends.
            parameters.GenerateInMemory = true; // компилируем в память
            parameters.TreatWarningsAsErrors = false; // не обрабатываем предупреждения как ошибки
            parameters.GenerateExecutable = false; // конфигурируем так, чтобы создавалась не сборка, которую можно выполнить, а библиотека
            parameters.CompilerOptions = "/optimize"; // задаем параметры командной строки - в данном случае, оптимизацию
            // The caller must name every assembly the source uses, such as System.dll, or
            // compilation fails.
            parameters.ReferencedAssemblies.AddRange(referencedAssemblies);

            // указываем версию кода, с учетом версии можно будет компилировать код даже с синтаксисом для дотнет 2.0
            Dictionary<String, String> providerOptions = new Dictionary<string, string>
            {
                { "CompilerVersion", "v4.0" }
            };
            // создаем экземпляр провайдера и запускаем компиляцию
            CSharpCodeProvider provider = new CSharpCodeProvider(providerOptions);
            return provider.CompileAssemblyFromSource(parameters, fullSource);
        }

        /// <summary>
        /// В результате работы скомпилированный код содержится в каком-то временном файле,
        /// в памяти создается сборка, фактически это библиотека.
        /// </summary>
        /// <param name="fullSource">Полный исходный код</param>
        /// <returns>Созданная сборка</returns>
        public static System.Reflection.Assembly CompileAssembly(string fullSource, params string[] referencedAssemblies)
        {
            CompilerResults result = DoCompile(fullSource, referencedAssemblies);

            // All errors are joined into one message; warnings alone do not throw.
            if (result.Errors.HasErrors)
            {
                string mess = "";
                foreach (CompilerError err in result.Errors)
                {
                    mess = mess + "\n" + err.ToString();
                }

                throw new Exception(mess);
            }

            // результат компиляции - созданная сборка
            return result.CompiledAssembly;
        }

        /// <summary>
        /// Выделить метод из созданной сборки по имени пространства имен, типа и имени метода.
        /// </summary>
        /// <param name="assa">Сборка</param>
        /// <param name="namespaceName">Имя пространства</param>
        /// <param name="className">Тип</param>
        /// <param name="methodName">Имя метода</param>
        public static System.Reflection.MethodInfo ExtractMethod(Assembly assa, string namespaceName, string className, string methodName)
        {
            System.Reflection.Module module = null;
            System.Reflection.MethodInfo method = null;
            System.Type type = null;

            // у сборки может быть несколько модулей, выбираем 0-й
            module = assa.GetModules()[0];
            if (module == null)
                throw new Exception("Could not get modules: " + namespaceName + "." + className);

            // внутри модуля получаем тип - класс 
            type = module.GetType(namespaceName + "." + className);
            if (type == null)
                throw new Exception("Could not get namespace " + namespaceName + " and class " + className);

            // из типа в конечном счете получаем метод
            method = type.GetMethod(methodName);
            if (method == null)
                throw new Exception("Could not get method: " + methodName);

            return method;
        }



    }
}
