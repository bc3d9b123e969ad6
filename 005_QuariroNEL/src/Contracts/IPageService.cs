namespace Quariro.NEL.Contracts;

public interface IPageService
{
    Type GetPageType(string key);
}
