namespace Nester.TestingInterface
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;

    /// <summary>
    /// Runs in the test run's own domain: finds the public [Test] methods of the [TestFixture]
    /// classes and runs each with the fixture's [SetUp] and [TearDown]; a test fails when it throws.
    /// </summary>
    public class TestRunner : MarshalByRefObject
    {
        public string[] Run(string assemblyPath, Tester tester, bool breakAfterFailed)
        {
            Assembly assembly = Assembly.LoadFrom(assemblyPath);
            List<MethodInfo> tests = (from type in assembly.GetTypes()
                                      where type.IsPublic && HasAttribute(type, "TestFixtureAttribute")
                                      from method in type.GetMethods()
                                      where HasAttribute(method, "TestAttribute")
                                      select method).ToList();
            tester.RunStarting(tests.Select(NameOf).ToArray());

            var failures = new List<string>();
            foreach (MethodInfo test in tests)
            {
                tester.TestStarting();
                string failure = RunTest(test);
                if (failure != null)
                {
                    failures.Add(NameOf(test) + ": " + failure);
                    if (breakAfterFailed)
                        break;
                }
            }
            return failures.ToArray();
        }

        private static string RunTest(MethodInfo test)
        {
            try
            {
                object fixture = Activator.CreateInstance(test.DeclaringType);
                InvokeAll(fixture, "SetUpAttribute");
                try
                {
                    test.Invoke(fixture, null);
                }
                finally
                {
                    InvokeAll(fixture, "TearDownAttribute");
                }
                return null;
            }
            catch (TargetInvocationException e)
            {
                return e.InnerException.GetType().Name + ": " + e.InnerException.Message;
            }
            catch (Exception e)
            {
                return e.GetType().Name + ": " + e.Message;
            }
        }

        private static void InvokeAll(object fixture, string attribute)
        {
            foreach (MethodInfo method in fixture.GetType().GetMethods().Where(m => HasAttribute(m, attribute)))
                method.Invoke(fixture, null);
        }

        private static bool HasAttribute(MemberInfo member, string attributeName)
        {
            return member.GetCustomAttributes(true).Any(attribute => attribute.GetType().Name == attributeName);
        }

        private static string NameOf(MethodInfo test)
        {
            return test.DeclaringType.FullName + "." + test.Name;
        }
    }
}
