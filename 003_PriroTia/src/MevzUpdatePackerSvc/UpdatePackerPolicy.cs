/*
 * Keeps per-table lists of field rules (exclude, include or remap) and answers whether a given
 * field carries a given rule. Rules are appended per table in the order they are added, and
 * lookups use the first rule found for a field.
 */
using System;
using System.Collections.Generic;

namespace MevzUpdatePackerSvc
{
    class UpdatePackerPolicy
    {

        public enum PolicyCondition {
            Exclude = 0,
            Include = 1,
            ReMapAs = 2
        }

        Dictionary<String, List<KeyValuePair<String, PolicyCondition>>> policyCollection;

        public UpdatePackerPolicy() {
            policyCollection = new Dictionary<string, List<KeyValuePair<string, PolicyCondition>>>();
        }

        /// <summary>
        /// Duplicates are not checked, so a second rule for the same field never takes effect.
        /// </summary>
        public void AddPolicyCondition(String tableName, String fieldName, PolicyCondition condition)
        {
            if (policyCollection.ContainsKey(tableName)) {
                policyCollection[tableName].Add(new KeyValuePair<String,PolicyCondition>(fieldName, condition));
            }
            else
            {
                List<KeyValuePair<String, PolicyCondition>> cond = new List<KeyValuePair<string, PolicyCondition>>();
                cond.Add(new KeyValuePair<String, PolicyCondition>(fieldName, condition));
                policyCollection.Add(tableName, cond);
            }
        }

        /// <summary>
        /// Returns false for unknown tables or fields, and only the first matching field counts.
        /// For example, with (id, Exclude) added before (id, Include), asking for Include on id
        /// gives false. Table and field names are compared case-sensitively.
        /// </summary>
        public bool CheckCondition(String tableName, String field, PolicyCondition condFlag)
        {
            if (!policyCollection.ContainsKey(tableName))
                return false;
            List<KeyValuePair<String, PolicyCondition>> conditions = policyCollection[tableName];
            foreach (KeyValuePair<String,PolicyCondition> cond in conditions) {
                if (cond.Key == field)
                {
                    return cond.Value == condFlag;
                }
            }
            return false;
        }



     }
}
