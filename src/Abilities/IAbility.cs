public interface IAbility
{
}
