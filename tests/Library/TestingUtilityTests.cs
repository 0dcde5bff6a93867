/*
 * Tests the reflection helpers of TestingUtilityHelper against a nested class with only private
 * members. The tests cover static and instance calls, overload choice by the runtime type of the
 * arguments, a void call, and reading and writing a field. They also check that failures come back
 * as a string rather than an exception.
 */
using Lorneno.Client.Test.TestingUtility;
using Xunit;

namespace Lorneno.Tests.Library
{
    public class TestingUtilityTests
    {
        private class Target
        {
            private int counter = 5;
            private static int Twice(int value) { return value * 2; }
            private string Describe(int value) { return "int " + value; }
            private string Describe(string value) { return "string " + value; }
            private void Add(int value) { counter += value; }
        }

        [Fact]
        public void CallsPrivateMembersAndPicksOverloadsByArgumentType()
        {
            var target = new Target();
            // The helper returns object, so Equal compares the boxed result 8 (4 * 2).
            Assert.Equal(8, TestingUtilityHelper.RunStaticMethod(typeof(Target), "Twice", new object[] { 4 }));
            Assert.Equal("int 3", TestingUtilityHelper.RunInstanceMethod(typeof(Target), "Describe", target, new object[] { 3 }));
            Assert.Equal("string x", TestingUtilityHelper.RunInstanceMethod(typeof(Target), "Describe", target, new object[] { "x" }));

            // counter starts at 5, so Add(2) is expected to leave 7.
            TestingUtilityHelper.RunVoidMethod(typeof(Target), "Add", target, new object[] { 2 });
            Assert.Equal(7, TestingUtilityHelper.GetField(typeof(Target), "counter", target));
            // SetField takes the target before the field name, unlike GetField.
            TestingUtilityHelper.SetField(typeof(Target), target, "counter", 40);
            Assert.Equal(40, TestingUtilityHelper.GetField(typeof(Target), "counter", target));
        }

        [Fact]
        public void FailuresComeBackAsText()
        {
            Assert.IsType<string>(TestingUtilityHelper.RunStaticMethod(typeof(Target), "NoSuchMethod", new object[0]));
            // The exact wording of the missing-field message is part of what is checked.
            Assert.Equal("There is no field 'missing' for type '" + typeof(Target) + "'.", TestingUtilityHelper.GetField(typeof(Target), "missing", new Target()));
        }
    }
}
