// Stand-in for CSLA .NET's validation rules (outside code that NuGet does not serve):
// rule methods checked against a business object's properties, the broken ones kept.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Csla.Validation
{
    public delegate bool RuleHandler(object target, RuleArgs e);

    [Serializable]
    public class RuleArgs
    {
        private readonly string mPropertyName;

        public RuleArgs(string propertyName)
        {
            mPropertyName = propertyName;
        }

        public string PropertyName
        {
            get { return mPropertyName; }
        }

        public string Description { get; set; }
    }

    [Serializable]
    public class ValidationRules
    {
        [Serializable]
        private class Rule
        {
            public RuleHandler Handler;
            public RuleArgs Args;
        }

        private readonly object mTarget;
        private readonly List<Rule> mRules = new List<Rule>();
        private readonly List<Rule> mBroken = new List<Rule>();

        internal ValidationRules(object target)
        {
            mTarget = target;
        }

        public void AddRule(RuleHandler handler, string propertyName)
        {
            AddRule(handler, new RuleArgs(propertyName));
        }

        public void AddRule(RuleHandler handler, RuleArgs args)
        {
            mRules.Add(new Rule { Handler = handler, Args = args });
        }

        /// <summary>Checks every rule.</summary>
        public void CheckRules()
        {
            foreach (Rule rule in mRules)
            {
                Check(rule);
            }
        }

        /// <summary>Checks the rules of one property.</summary>
        public void CheckRules(string propertyName)
        {
            foreach (Rule rule in mRules)
            {
                if (rule.Args.PropertyName == propertyName)
                {
                    Check(rule);
                }
            }
        }

        internal bool IsValid
        {
            get { return mBroken.Count == 0; }
        }

        internal string BrokenRulesText()
        {
            List<string> texts = new List<string>();
            foreach (Rule rule in mBroken)
            {
                texts.Add(rule.Args.Description);
            }
            return string.Join(Environment.NewLine, texts.ToArray());
        }

        private void Check(Rule rule)
        {
            mBroken.Remove(rule);
            if (!rule.Handler(mTarget, rule.Args))
            {
                mBroken.Add(rule);
            }
        }

        internal static object PropertyValue(object target, string propertyName)
        {
            PropertyInfo property = target.GetType().GetProperty(propertyName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return property.GetValue(target, null);
        }
    }

    public static class CommonRules
    {
        public class MaxLengthRuleArgs : RuleArgs
        {
            private readonly int mMaxLength;

            public MaxLengthRuleArgs(string propertyName, int maxLength) : base(propertyName)
            {
                mMaxLength = maxLength;
            }

            public int MaxLength
            {
                get { return mMaxLength; }
            }
        }

        /// <summary>The string property must not be empty.</summary>
        public static bool StringRequired(object target, RuleArgs e)
        {
            string value = (string)ValidationRules.PropertyValue(target, e.PropertyName);
            if (string.IsNullOrEmpty(value))
            {
                e.Description = e.PropertyName + " required";
                return false;
            }
            return true;
        }

        /// <summary>The string property must be no longer than MaxLengthRuleArgs.MaxLength.</summary>
        public static bool StringMaxLength(object target, RuleArgs e)
        {
            int max = ((MaxLengthRuleArgs)e).MaxLength;
            string value = (string)ValidationRules.PropertyValue(target, e.PropertyName);
            if (value != null && value.Length > max)
            {
                e.Description = e.PropertyName + " can not exceed " + max + " characters";
                return false;
            }
            return true;
        }
    }

    [Serializable]
    public class ValidationException : Exception
    {
        public ValidationException(string message) : base(message)
        {
        }
    }
}
