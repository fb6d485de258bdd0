/*
 * Builds a component name that is not yet used in a designer container. It starts from the data
 * type's name, or from a configured prefix plus the field name when the loaded name config lists
 * that type, and appends 1, 2, … until no component in the container has that name.
 */
using System;
using System.Linq;
using CoreDevelop.UserCustomControl;

namespace CoreBpm.Utility.CtlFactory.ExtendControl
{
    /// <summary>
    /// 对象名称生成
    /// </summary>
    public class NameCreation
    {
        private ControlNameConfigs nameConfigs;
        public NameCreation()
        {
            // The name config is loaded once, when the instance is created, and reused by every
            // CreateName call.
            nameConfigs = getNameConfigs();
        }

        public string CreateName (System.ComponentModel.IContainer container,Type dataType, string fieldName)
        {
            // With no container to check against, the result is an empty string.
            if(container ==null)
                return "";
            int i = 0;
            string name =dataType.Name;
            ControlNameConfig ctlConfig = nameConfigs.Names.Where(t => t.ControlName == name).FirstOrDefault();
            if (ctlConfig != null)
                name = ctlConfig.CreateName + fieldName;
            string newName = name;
            // For example, if "txtName" and "txtName1" are already components, the loop tries
            // both, then returns "txtName2".
            while (true)
            {
                if (container.Components[newName] == null)
                {
                    break;
                }
                i++;
                newName = name + i.ToString();
            }
            return newName;
        }

        private ControlNameConfigs getNameConfigs()
        {
            
            ControlNameLoad nameLoad = new ControlNameLoad();
            nameLoad.Load();
            return nameLoad.ControlNameConfigs;
        }
    }
}
