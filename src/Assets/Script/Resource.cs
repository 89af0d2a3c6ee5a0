// The five resources; the store's tabs and the pickups are laid out in this order.
public enum Resource
{
    GOLD, CRATE, TICKET, ELIXIR, RUBY,
    MAX_RESOURCE
}
