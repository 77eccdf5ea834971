/*
 * Extends a WinForms tree node to carry an array of Parameter objects.
 */
using System.Windows.Forms;
using ServiceTool.Core;


namespace ServiceTool.GUI
{
    public class TreeNodeEx : TreeNode
    {
        #region 添加用于区分当前节点是哪组参数变量

        public Parameter[] parameter; //用于区分树型节点对应的参数属性
        #endregion
    }
}
