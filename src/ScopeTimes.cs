namespace TwinCAT.Scope2.Communications
{
}
