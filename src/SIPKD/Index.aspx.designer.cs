public partial class Index
{
    protected global::Ext.Net.Panel ulbl_infouser;
    protected global::Ext.Net.TreePanel TreePanel1;
    protected global::Ext.Net.Panel hider;
}
