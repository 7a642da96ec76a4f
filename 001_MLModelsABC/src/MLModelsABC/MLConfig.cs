namespace MLModelsABC {
    
    // Глобальный конфигурационный класс для настройки поведения ML-библиотеки
    public static class MLConfig
    {
        // Флаг, определяющий, выполнять ли проверку матриц на конечность (NaN/Inf) при fit
        // Значение по умолчанию: true (проверки включены)
        // Отключите (false) только если данные гарантированно не содержат NaN/Inf для ускорения
        public static bool ValidateFiniteInputs = true;
    }
}
