public class Shop3 : Shop {
}
